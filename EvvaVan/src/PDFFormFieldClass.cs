/*
 * Wraps a form field object whose calls run in the COM server named by the Guid. Appearance
 * setters take a colour-space string and four floats. Action setters are keyed by a trigger
 * string. List items and export values pass as VARIANTs. The terminal-field getters take an index
 * bounded by GetTerminalFieldsCount, and each returns a page index or one edge of that field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	/// <summary>
	/// DispIds in this class start at 26 and come from the server, so renumbering them breaks
	/// late-bound calls.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("B5B7F178-47CD-4510-BE6B-D53552B023BF")]
	[ClassInterface(ClassInterfaceType.None)]
	public class PDFFormFieldClass : IPDFFormField, PDFFormField
	{
		/// <summary>
		/// Both arrays travel as VARIANTs, and the marshaller wraps a managed array passed here
		/// inside the VARIANT.
		/// </summary>
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void PopulateListOrComboBox([In] [MarshalAs(UnmanagedType.Struct)] object arrItems, [In] [MarshalAs(UnmanagedType.Struct)] object arrExportVal);

		/// <summary>
		/// The four floats pass unchanged, with no checking or clamping on the managed side. Their
		/// meaning follows bstrColorSpace, so the same values can mean different colours under
		/// different spaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(27)]
		public virtual extern void SetBackgroundColor([In] [MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, float redC, float greenM, float blueY, float AlphaK);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetBorderColor([In] [MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, float redC, float greenM, float blueY, float AlphaK);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetForegroundColor([In] [MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, float redC, float greenM, float blueY, float AlphaK);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(30)]
		public virtual extern void SetButtonCaption([In] [MarshalAs(UnmanagedType.BStr)] string bstrFace, [In] [MarshalAs(UnmanagedType.BStr)] string bstrCaption);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetButtonIcon([In] [MarshalAs(UnmanagedType.BStr)] string bstrFace, [In] [MarshalAs(UnmanagedType.BStr)] string bstrFilePath);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(32)]
		public virtual extern void SetExportValues([In] [MarshalAs(UnmanagedType.Struct)] object arrExportVal);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(33)]
		public virtual extern void SetJavaScriptAction([In] [MarshalAs(UnmanagedType.BStr)] string bstrTrigger, [In] [MarshalAs(UnmanagedType.BStr)] string bstrJavaScript);

		/// <summary>
		/// bFlags is a short here but an int in SetSubmitFormAction, and the marshaller passes
		/// exactly the declared width, so each signature must keep its own type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(34)]
		public virtual extern void SetResetFormAction([In] [MarshalAs(UnmanagedType.BStr)] string bstrTrigger, short bFlags, [In] [MarshalAs(UnmanagedType.Struct)] object arrFields);

		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetSubmitFormAction([In] [MarshalAs(UnmanagedType.BStr)] string bstrTrigger, [In] [MarshalAs(UnmanagedType.BStr)] string bstrURL, int bFlags, [In] [MarshalAs(UnmanagedType.Struct)] object arrFields);

		/// <summary>
		/// This count bounds the lnIndex accepted by the five getters below, so read it before
		/// indexing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(36)]
		public virtual extern int GetTerminalFieldsCount();

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(37)]
		public virtual extern int GetTerminalFieldPageIndex(int lnIndex);

		/// <summary>
		/// Each position getter returns one edge only, so a full rectangle takes four calls with
		/// the same lnIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(38)]
		public virtual extern float GetTerminalFieldPosTop(int lnIndex);

		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern float GetTerminalFieldPosLeft(int lnIndex);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(40)]
		public virtual extern float GetTerminalFieldPosRight(int lnIndex);

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern float GetTerminalFieldPosBottom(int lnIndex);
	}
}
