/*
 * Declares the watermark object's dispatch interface, which sets the watermark's bitmap, matrix
 * and content mark and reads the mark back. IPDFWatermarkMgr.CreateWatermarkObject returns these
 * objects typed as PDFWatermark, a coclass interface that derives from this one.
 */
namespace EvvaVan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DD894F39-AC88-4A7E-8963-BD925447D95B"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface IPDFWatermark
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        bool SetBitmap([In] int lnBmp);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        bool SetMatrix([In] double a, [In] double b, [In] double c, [In] double d, [In] double e, [In] double f);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        bool SetContentMark([In, MarshalAs(UnmanagedType.BStr)] string csContentMark);
        /// <summary>
        /// The buffer is marshaled by reference, so the component receives the address of the
        /// caller's int, with lnSize passed beside it as a plain value; the int result comes from
        /// the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        int GetContentMark(ref int buffer, [In] int lnSize);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        bool SetBitmapByHandle([In] int hBitmap);
    }
}
