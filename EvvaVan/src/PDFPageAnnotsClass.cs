/*
 * Manages a page's annotation list through COM. Annotations can be read by index, added after an
 * existing one with a subtype string and rectangle, removed, or looked up for their index.
 * GetAnnotsCount bounds the indexes passed to GetAnnot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("AD2DDD7F-BF10-4EA8-B3B6-DD499C283F6C")]
	[ClassInterface(ClassInterfaceType.None)]
	public class PDFPageAnnotsClass : IPDFPageAnnots, PDFPageAnnots
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1)]
		public virtual extern PDFAnnot GetAnnot(int AnnotIndex);

		/// <summary>
		/// AnnotToAddAfter must be a PDFAnnot wrapper so the marshaller can hand its interface
		/// pointer to the server, which places the new annotation relative to it.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern PDFAnnot AddAnnot([In] [MarshalAs(UnmanagedType.Interface)] PDFAnnot AnnotToAddAfter, [In] [MarshalAs(UnmanagedType.BStr)] string SubType, float left, float top, float right, float bottom);

		/// <summary>
		/// RemoveAnnot and GetAnnotIndex return plain ints whose meaning is set by the server;
		/// nothing here interprets them.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int RemoveAnnot([In] [MarshalAs(UnmanagedType.Interface)] PDFAnnot AnnotToRemove);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int GetAnnotIndex([In] [MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int GetAnnotsCount();
	}
}
