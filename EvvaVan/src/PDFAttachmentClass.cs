/*
 * Declares the wrapper class for an attachment object, which is also the coclass of the
 * PDFAttachment interface that PDFAttachmentsMgrClass returns; its extern methods forward by
 * DispId 1 to 5.
 */
namespace EvvaVan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("664573D5-D4CE-493B-B361-B1F4D3812576"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class PDFAttachmentClass : IPDFAttachment, PDFAttachment
    {
        /// <summary>
        /// GetDescription and GetContent take their buffer the same way, as a ref int, so the
        /// component gets that int's address along with lnSize and returns an int. Only
        /// GetModifiedTime returns a string directly.
        /// </summary>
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
}
