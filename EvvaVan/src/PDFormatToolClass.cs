/*
 * Holds text formatting settings in a COM object as paired setters and getters for font name,
 * size, bold and italic, three colours, alignment, character spacing and horizontal scale. Values
 * pass through with no managed checks, so a getter returns whatever the server stores. Bold and
 * italic each also have an Enable getter beside the value getter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	[ComImport]
	[Guid("3E4583E2-F5E0-43F2-B4F8-039AEDB97DE3")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PDFormatToolClass : IPDFormatTool, PDFormatTool
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(1)]
		public virtual extern void SetFontName([In] [MarshalAs(UnmanagedType.BStr)] string FontName);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(2)]
		public virtual extern string GetFontName();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetFontSize(float FontSize);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(4)]
		public virtual extern float GetFontSize();

		/// <summary>
		/// OLE_COLOR packs a colour into a uint with red in the low byte, then green, then blue.
		/// For example, pure red is 0x000000FF and pure blue is 0x00FF0000. The border and fill
		/// colours below use the same layout.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetFontColor([In] [ComAliasName("stdole.OLE_COLOR")] uint FontColor);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: ComAliasName("stdole.OLE_COLOR")]
		[DispId(6)]
		public virtual extern uint GetFontColor();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetBorderColor([In] [ComAliasName("stdole.OLE_COLOR")] uint Color);

		[DispId(8)]
		[return: ComAliasName("stdole.OLE_COLOR")]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern uint GetBorderColor();

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(9)]
		public virtual extern void SetFillColor([In] [ComAliasName("stdole.OLE_COLOR")] uint FillColor);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(10)]
		[return: ComAliasName("stdole.OLE_COLOR")]
		public virtual extern uint GetFillColor();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetFontBold(bool FontBold);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(12)]
		public virtual extern bool GetFontBold();

		/// <summary>
		/// Returns a bool separate from GetFontBold, so a caller that needs the full bold state
		/// queries both.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool GetFontBoldEnable();

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(14)]
		public virtual extern void SetFontItalic(bool FontItalic);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool GetFontItalic();

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool GetFontItalicEnable();

		/// <summary>
		/// AlignStyle crosses as its underlying integer, so its member values must match the
		/// server's numbering.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(17)]
		public virtual extern void SetAlign(AlignStyle Style);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern AlignStyle GetAlign();

		/// <summary>
		/// Here the getter has DispId 19 and precedes its setter; the numbers are fixed by the
		/// server, so the source order does not matter but the numbers do.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern float GetCharSpace();

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetCharSpace(float CharSpace);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetCharHorzScale(float CharHorzScale);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(22)]
		public virtual extern float GetCharHorzScale();
	}
}
