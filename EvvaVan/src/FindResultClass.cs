namespace EvvaVan
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A48F6A03-2A60-42D9-A9D4-525C3849B778")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class FindResultClass : IFindResult, FindResult
    {
        /// <summary>
        /// Each member is called through the dispatch-only IFindResult by its DispId, so the value
        /// returned is the method's own result from IDispatch::Invoke, as on every dispinterface.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
        public virtual extern int GetFindPageNum();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFindFileName();
        [MethodImpl(MethodImplOptions.InternalCall), PreserveSig, DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFindString();
    }
}
