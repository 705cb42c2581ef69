namespace EvvaVan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    /// <summary>
    /// The Guid must match the interface ID in the native type library. Because the interface is
    /// dispatch-only, every call goes through IDispatch::Invoke using the DispId. So member order
    /// here does not matter, but each DispId must keep its value.
    /// </summary>
    [Guid("B431438E-6928-487F-8A59-31E4A0E26442"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IPDFPrinter
    {
        /// <summary>
        /// PreserveSig hands back the native result as declared, so a void return gives the caller
        /// no success or failure signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        void PrintWithDialog();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        void PrintQuiet();
        /// <summary>
        /// The paper size is passed as a plain int code, and this binding does not check it against
        /// any set of values.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        void SetPaperSize([In] int paperSize);
        /// <summary>
        /// The result reports whether the print information was accepted. Check it before calling
        /// PrintQuiet.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        bool InputPrintInfo();
    }

    /// <summary>
    /// This is a dispatch-only interface. The Guid and DispIds are what bind each call, not the
    /// member names or their order.
    /// </summary>
    [Guid("DD894F39-AC88-4A7E-8963-BD925447D95B"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface IPDFWatermark
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        bool SetBitmap([In] int lnBmp);
        /// <summary>
        /// These are the six numbers of a PDF affine matrix [a b c d e f]. For example, 1,0,0,1,0,0
        /// is identity, and 1,0,0,1,50,20 shifts the mark by 50 units in x and 20 in y.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        bool SetMatrix([In] double a, [In] double b, [In] double c, [In] double d, [In] double e, [In] double f);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        bool SetContentMark([In, MarshalAs(UnmanagedType.BStr)] string csContentMark);
        /// <summary>
        /// The buffer crosses IDispatch as one Int32 passed by reference, so lnSize is the only
        /// size information the native side receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        int GetContentMark(ref int buffer, [In] int lnSize);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        bool SetBitmapByHandle([In] int hBitmap);
    }

    /// <summary>
    /// The Guid and DispIds must match the type library. Dispatch goes by DispId alone.
    /// </summary>
    [Guid("F853C122-3016-4DA7-A0BD-96D0A7EEDEF9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IPDFWatermarkMgr
    {
        /// <summary>
        /// The object created here is the one to pass back to Insert, Remove and
        /// DeleteWatermarkObject. Those parameters travel as IDispatch, so any other COM object
        /// also compiles.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFWatermark CreateWatermarkObject();
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool DeleteWatermarkObject([In, MarshalAs(UnmanagedType.IDispatch)] object wmarkobj);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool InsertWatermarkObject([In, MarshalAs(UnmanagedType.IDispatch)] object wmarkobj, [In] int lnPageIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        bool RemoveWatermarkObject([In, MarshalAs(UnmanagedType.IDispatch)] object wmarkobj);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int CountWatermarkObjects([In] int lnPageIndex);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetWatermarkObjectByIndex([In] int lnPageIndex, [In] int lnIndex);
    }

    [Guid("C05F7F2A-F58B-4C9E-AEC5-96958F9CA93C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IPDFormatTool
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void SetFontName([In, MarshalAs(UnmanagedType.BStr)] string FontName);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFontName();
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFontSize([In] float FontSize);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        float GetFontSize();
        /// <summary>
        /// OLE_COLOR stores red in the low byte, then green, then blue. For example, pure red is
        /// 0x000000FF and pure blue is 0x00FF0000.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        void SetFontColor([In, ComAliasName("stdole.OLE_COLOR")] uint FontColor);
        [return: ComAliasName("stdole.OLE_COLOR")]
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        uint GetFontColor();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void SetBorderColor([In, ComAliasName("stdole.OLE_COLOR")] uint Color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        [DispId(8)]
        uint GetBorderColor();
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFillColor([In, ComAliasName("stdole.OLE_COLOR")] uint FillColor);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetFillColor();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        void SetFontBold([In] bool FontBold);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetFontBold();
        /// <summary>
        /// The Enable getters are separate from the value getters. Check the Enable result before
        /// relying on GetFontBold or GetFontItalic.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetFontBoldEnable();
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFontItalic([In] bool FontItalic);
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetFontItalic();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        bool GetFontItalicEnable();
        /// <summary>
        /// AlignStyle travels as its underlying integer, so its member values must stay equal to
        /// the native numbering.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAlign([In] AlignStyle Style);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12)]
        AlignStyle GetAlign();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13)]
        float GetCharSpace();
        /// <summary>
        /// DispId 20 is decimal and 0x13 is hex. Together the two forms number this interface
        /// consecutively from 0x13 to 0x16.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetCharSpace([In] float CharSpace);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        void SetCharHorzScale([In] float CharHorzScale);
        [DispId(0x16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        float GetCharHorzScale();
    }

    /// <summary>
    /// The members have implicit values MARKED = 0 and UNMARKED = 1. Reordering or inserting
    /// members changes the numbers sent to native code.
    /// </summary>
    [Guid("A7573530-DB44-4703-BCD6-4B9903F8C88B")]
    public enum MarkState
    {
        MARKED,
        UNMARKED
    }

    /// <summary>
    /// The implicit values are ABORT = 0, NOTCONFIRMED = 1 and CONFIRMED = 2. Keep this order so
    /// they match native numbering.
    /// </summary>
    [Guid("120208EE-AE26-44FC-9C51-17E0A00F1872")]
    public enum MigrationState
    {
        ABORT,
        NOTCONFIRMED,
        CONFIRMED
    }

    /// <summary>
    /// With ComImport and FCanCreate, "new" creates the native object by this CLSID. Every extern
    /// member forwards to the COM object, and no managed body runs.
    /// </summary>
    [Guid("2285AEA2-E9FD-47C4-A2C0-201AB01909B3"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class PDFAnnotClass : IPDFAnnot, PDFAnnot
    {
        /// <summary>
        /// This hides Object.GetType. A call through a PDFAnnotClass-typed reference returns the
        /// annotation type string, so cast to object to get the runtime Type.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetType();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual string GetSubType();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual string GetContents();
        [DispId(0x13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetContents([In, MarshalAs(UnmanagedType.BStr)] string Contents);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        public extern virtual bool IsPopupOpen();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        public extern virtual int SetPopupOpen([In] bool Open);
        [DispId(0x16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual bool HasPopup();
        /// <summary>
        /// The four edges come back through the by-ref arguments. The int result is the native
        /// status.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int GetRect(ref float pLeft, ref float pTop, ref float pRight, ref float pBottom);
        [DispId(0x18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetRect([In] float left, [In] float top, [In] float right, [In] float bottom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x19)]
        public extern virtual int DoAction();
        [DispId(0x1a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual bool HasAction();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b)]
        public extern virtual MarkState GetMarkedState();
        [DispId(0x1c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetMarkedState(EvvaVan.MarkState state);
        [DispId(0x1d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual ReviewState GetReviewState();
        [DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetReviewState(ReviewState state);
        /// <summary>
        /// This returns a raw int while SetMigrationState takes the enum, so cast before comparing
        /// with MigrationState values.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1f)]
        public extern virtual int GetMigrationState();
        [DispId(0x20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetMigrationState(EvvaVan.MigrationState state);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x21)]
        public extern virtual int SetStartingPoint([In] float PointX, [In] float PointY);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x22)]
        public extern virtual int GetStartingPoint(ref float PointX, ref float PointY);
        [DispId(0x23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetEndingPoint([In] float PointX, [In] float PointY);
        [DispId(0x24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int GetEndingPoint(ref float PointX, ref float PointY);
        [DispId(0x25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetMediaPoster([In, MarshalAs(UnmanagedType.BStr)] string ImageFilePath);
        /// <summary>
        /// Embed and bShowCtrlBar arrive as separate booleans. ContentType is passed through
        /// without checking.
        /// </summary>
        [DispId(0x26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetMultimedia([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In, MarshalAs(UnmanagedType.BStr)] string ContentType, [In] bool Embed, [In] bool bShowCtrlBar);
        /// <summary>
        /// The points array crosses as one Int32 passed by reference. PointsCount is the only count
        /// the native side receives. The polygon and pencil setters below follow the same pattern.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetLinkQuadPoints(ref int PointsArray, [In] int PointsCount);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(40)]
        public extern virtual int SetPolygonVertices(ref int PointsArray, [In] int PointsCount);
        [DispId(0x29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int SetPencilVertices(ref int PointsArray, [In] int PointsCount);
        [DispId(0x2a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int AttachFile([In, MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// The page index, position and zoom are passed unchanged, and this binding validates none
        /// of them.
        /// </summary>
        [DispId(0x2b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual void SetLinkGoToAction([In] int nPageIndex, [In] float left, [In] float top, [In] float zoom);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2c)]
        public extern virtual void SetLinkURLAction([In, MarshalAs(UnmanagedType.BStr)] string sURL);
    }

    /// <summary>
    /// Instances are created by CLSID through "new". The buffer getters take one Int32 by reference
    /// plus a size, and they return an int from native code.
    /// </summary>
    [Guid("664573D5-D4CE-493B-B361-B1F4D3812576"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class PDFAttachmentClass : IPDFAttachment, PDFAttachment
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int GetFileName(ref int buffer, [In] int lnSize);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        public extern virtual bool SetDescription([In, MarshalAs(UnmanagedType.BStr)] string csDescription);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual int GetDescription(ref int buffer, [In] int lnSize);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetModifiedTime();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public extern virtual int GetContent(ref int buffer, [In] int lnSize);
    }

    /// <summary>
    /// The manager hands out PDFAttachment objects. Pass those same objects back to
    /// DeleteAttachment.
    /// </summary>
    [Guid("E5B2FD13-CACE-44B8-A9A0-03FAECA2D411"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PDFAttachmentsMgrClass : IPDFAttachmentsMgr, PDFAttachmentsMgr
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual PDFAttachment AddAttachment([In, MarshalAs(UnmanagedType.BStr)] string csFilePath);
        /// <summary>
        /// Because of MarshalAs Struct, the buffer travels as a VARIANT, so a byte array arrives on
        /// the native side as a SAFEARRAY. The result is an untyped IDispatch object rather than a
        /// PDFAttachment.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddAttachmentByFileBuffer([In, MarshalAs(UnmanagedType.Struct)] object buffer, [In] int lnFileSize);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        public extern virtual int CountAttachments();
        /// <summary>
        /// Keep the index below CountAttachments. This binding does not check the range.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual PDFAttachment GetAttachmentByIndex([In] int lnIndex);
        /// <summary>
        /// The attachment is passed as IDispatch. Any COM object compiles, but only an attachment
        /// from this manager matches what the method deletes.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual bool DeleteAttachment([In, MarshalAs(UnmanagedType.IDispatch)] object attachment);
    }
}
