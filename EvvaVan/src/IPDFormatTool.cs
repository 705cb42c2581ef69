/*
 * Declares the dispatch interface of a text formatting tool: setters and getters for font, colors,
 * alignment, character spacing and horizontal scale, numbered consecutively from DispId 1 to 0x16.
 * Calls go late-bound through IDispatch, so each DispId must match the component's member. Colors
 * travel as uint OLE_COLOR values, and alignment travels as the AlignStyle enum.
 */
namespace EvvaVan
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C05F7F2A-F58B-4C9E-AEC5-96958F9CA93C"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IPDFormatTool
    {
        /// <summary>
        /// The name crosses as a BSTR, so a .NET string passes as is, and null becomes a null BSTR.
        /// </summary>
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
        /// OLE_COLOR packs a color as 0x00BBGGRR, so pure red is 0x000000FF and pure blue is
        /// 0x00FF0000; ColorTranslator.ToOle produces this form from a Color.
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
        /// This getter is read-only, because the interface has no SetFontBoldEnable, so only the
        /// component changes this flag.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetFontBoldEnable();
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFontItalic([In] bool FontItalic);
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetFontItalic();
        /// <summary>
        /// 0x10 is 16 and follows DispId 15; like GetFontBoldEnable, this getter has no setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        bool GetFontItalicEnable();
        /// <summary>
        /// The enum marshals as its integer value, so ASMIDDLE arrives as 1.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAlign([In] AlignStyle Style);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12)]
        AlignStyle GetAlign();
        /// <summary>
        /// Here the getter, 0x13, comes before its setter, DispId 20 (0x14), which reverses the
        /// set-then-get order used elsewhere; the numbers still run without a gap.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13)]
        float GetCharSpace();
        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetCharSpace([In] float CharSpace);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        void SetCharHorzScale([In] float CharHorzScale);
        [DispId(0x16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        float GetCharHorzScale();
    }
}
