/*
 * Declares the wrapper class for the attachment manager. It adds attachments from a file path or a
 * buffer, counts them, fetches one by index and deletes one, with each method forwarding by DispId
 * 1 to 5.
 */
namespace EvvaVan
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E5B2FD13-CACE-44B8-A9A0-03FAECA2D411"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PDFAttachmentsMgrClass : IPDFAttachmentsMgr, PDFAttachmentsMgr
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual PDFAttachment AddAttachment([In, MarshalAs(UnmanagedType.BStr)] string csFilePath);
        /// <summary>
        /// The buffer is marshaled as a VARIANT (UnmanagedType.Struct), and the result comes back
        /// as plain IDispatch, unlike the typed PDFAttachment that AddAttachment returns.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddAttachmentByFileBuffer([In, MarshalAs(UnmanagedType.Struct)] object buffer, [In] int lnFileSize);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        public extern virtual int CountAttachments();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual PDFAttachment GetAttachmentByIndex([In] int lnIndex);
        /// <summary>
        /// The attachment is taken as IDispatch, so a PDFAttachment returned by AddAttachment or
        /// GetAttachmentByIndex can be passed back.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public extern virtual bool DeleteAttachment([In, MarshalAs(UnmanagedType.IDispatch)] object attachment);
    }
}
