/*
 * Declares the watermark manager's dispatch interface, called through IDispatch by DispIds 1 to 6.
 * A watermark comes out of CreateWatermarkObject as a typed PDFWatermark, and the same object goes
 * back into the insert, remove and delete calls as an IDispatch argument.
 */
namespace EvvaVan
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F853C122-3016-4DA7-A0BD-96D0A7EEDEF9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IPDFWatermarkMgr
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFWatermark CreateWatermarkObject();
        /// <summary>
        /// The watermark is passed as IDispatch, so a PDFWatermark received from
        /// CreateWatermarkObject or GetWatermarkObjectByIndex can be handed straight back.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool DeleteWatermarkObject([In, MarshalAs(UnmanagedType.IDispatch)] object wmarkobj);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool InsertWatermarkObject([In, MarshalAs(UnmanagedType.IDispatch)] object wmarkobj, [In] int lnPageIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        bool RemoveWatermarkObject([In, MarshalAs(UnmanagedType.IDispatch)] object wmarkobj);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int CountWatermarkObjects([In] int lnPageIndex);
        /// <summary>
        /// The result is an untyped object marshaled as IDispatch, not the typed PDFWatermark that
        /// CreateWatermarkObject returns.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetWatermarkObjectByIndex([In] int lnPageIndex, [In] int lnIndex);
    }
}
