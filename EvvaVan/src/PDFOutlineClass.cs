/*
 * Exposes an outline entry from the COM server: NavigateOutline acts on it, and two getters return
 * its title, one as a BSTR converted to string and one as a VARIANT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8D350DBB-268C-4E37-A0B1-726B044CC830")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PDFOutlineClass : IPDFOutline, PDFOutline
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(1)]
		public virtual extern void NavigateOutline();

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern string GetOutlineTitle();

		/// <summary>
		/// Returns a VARIANT unwrapped to object, so the caller must check its runtime type before
		/// use.
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern object GetOutLineTitle2();
	}
}
