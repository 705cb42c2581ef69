/*
 * Declares a COM-imported class whose methods have no managed body, so each call goes to the COM
 * object created from the CLSID in the Guid attribute, through the interfaces it lists. Strings
 * cross as BSTRs and object parameters as VARIANTs. Returned fields arrive as interface pointers
 * wrapped as PDFFormField. Fields can be fetched by index or by name, and GetFieldsCount gives the
 * count to iterate over.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	/// <summary>
	/// ClassInterfaceType.None generates no class interface, so callers reach these members through
	/// IPDFForm or PDFForm. FCanCreate marks the class as creatable.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("AC4E233B-5F2B-419E-B48D-996AF84CE9B6")]
	[ClassInterface(ClassInterfaceType.None)]
	public class PDFFormClass : IPDFForm, PDFForm
	{
		/// <summary>
		/// Late-bound callers use the DispId values to invoke members, so each number must keep
		/// matching the server's identifier for that member.
		/// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern PDFFormField AddField([In] [MarshalAs(UnmanagedType.BStr)] string bstrFieldName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrFieldType, int pageIndex, float left, float top, float right, float bottom);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void RemoveField([In] [MarshalAs(UnmanagedType.BStr)] string bstrFieldName);

		/// <summary>
		/// arrFields is marshalled as a VARIANT, so it can carry an array or any other variant
		/// value that the server accepts.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void ExportToFDF([In] [MarshalAs(UnmanagedType.BStr)] string bstrFullPath, bool bEmptyFields, [In] [MarshalAs(UnmanagedType.Struct)] object arrFields);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void ImportFromFDF([In] [MarshalAs(UnmanagedType.BStr)] string bstrFullPath);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern PDFFormField GetFieldByIndex(int index);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(6)]
		public virtual extern PDFFormField GetFieldByName([In] [MarshalAs(UnmanagedType.BStr)] string bstrFieldName);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int GetFieldsCount();
	}
}
