/*
 * Declares the printer object's dispatch interface for the COM component. Each method is called
 * late-bound through IDispatch by its DispId, 14 to 17, so the IDs, not the method names, decide
 * which component member runs.
 */
namespace EvvaVan
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("B431438E-6928-487F-8A59-31E4A0E26442"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IPDFPrinter
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        void PrintWithDialog();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        void PrintQuiet();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        void SetPaperSize([In] int paperSize);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        bool InputPrintInfo();
    }
}
