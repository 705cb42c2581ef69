namespace EvvaVan
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The Guid attributes identify each type to COM, so changing one breaks binding to the
    /// registered type library.
    /// </summary>
    [Guid("7693A33C-E0DB-4A6B-943E-76D0D7F13D1C")]
    public enum AlignStyle
    {
        ASLEFT = 0,
        ASMIDDLE = 1,
        ASRIGHT = 2,
    }

    [Guid("FAD4E375-3116-4F80-8775-0B702B0CE7C9")]
    public enum BrowseMode
    {
        MODE_SINGLE = 0,
        MODE_CONTINUOUS = 1,
    }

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
