namespace EvvaVan
{
    using System.Runtime.InteropServices;

    // Coclass interfaces: each carries the IID of its default interface and names the class that
    // COM creates for it.
    [ComImport, Guid("539A1B62-FB28-4418-998A-109578183D9D"), CoClass(typeof(FindResultClass))]
    public interface FindResult : IFindResult { }

    [ComImport, Guid("37951A54-6A03-437E-ADE4-1130D5CC419E"), CoClass(typeof(PDFAnnotClass))]
    public interface PDFAnnot : IPDFAnnot { }

    [ComImport, Guid("282B55FC-F544-4063-9742-4AEFC7584779"), CoClass(typeof(PDFAttachmentClass))]
    public interface PDFAttachment : IPDFAttachment { }

    [ComImport, Guid("7E43250B-32B2-436C-B747-1A4972875D7C"), CoClass(typeof(PDFAttachmentsMgrClass))]
    public interface PDFAttachmentsMgr : IPDFAttachmentsMgr { }

    [ComImport, Guid("AB5E9CA8-10C0-4B58-8BC4-F6A880921CB6"), CoClass(typeof(PDFFormClass))]
    public interface PDFForm : IPDFForm { }

    [ComImport, Guid("A9883B7C-9822-4350-887D-68708A71983B"), CoClass(typeof(PDFFormFieldClass))]
    public interface PDFFormField : IPDFFormField { }

    [ComImport, Guid("1C1D02E4-0855-4C72-9187-353A9D41143F"), CoClass(typeof(PDFOutlineClass))]
    public interface PDFOutline : IPDFOutline { }

    [ComImport, Guid("57563464-DEE0-4BC8-A464-6E3CE4A62030"), CoClass(typeof(PDFPageAnnotsClass))]
    public interface PDFPageAnnots : IPDFPageAnnots { }

    [ComImport, Guid("B431438E-6928-487F-8A59-31E4A0E26442"), CoClass(typeof(PDFPrinterClass))]
    public interface PDFPrinter : IPDFPrinter { }

    [ComImport, Guid("DD894F39-AC88-4A7E-8963-BD925447D95B"), CoClass(typeof(PDFWatermarkClass))]
    public interface PDFWatermark : IPDFWatermark { }

    [ComImport, Guid("F853C122-3016-4DA7-A0BD-96D0A7EEDEF9"), CoClass(typeof(PDFWatermarkMgrClass))]
    public interface PDFWatermarkMgr : IPDFWatermarkMgr { }

    [ComImport, Guid("C05F7F2A-F58B-4C9E-AEC5-96958F9CA93C"), CoClass(typeof(PDFormatToolClass))]
    public interface PDFormatTool : IPDFormatTool { }

    [ComImport, Guid("C27B287C-69C1-44B9-9700-D3D85D480DD8"), CoClass(typeof(EvviriaReaderSDKClass))]
    public interface EvviriaReaderSDK : _DEvviriaReaderSDK, _DEvviriaReaderSDKEvents_Event { }

    /// <summary>
    /// The control's event interface. The class declares no events through it, and nothing in the
    /// project subscribes through it.
    /// </summary>
    [ComVisible(false)]
    public interface _DEvviriaReaderSDKEvents_Event { }

    /// <summary>
    /// A link destination, handed back and forth as an opaque interface pointer.
    /// </summary>
    public interface Link_Dest { }
}
