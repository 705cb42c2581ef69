/*
 * Creates, places and enumerates watermark objects in the COM server. CreateWatermarkObject
 * returns a PDFWatermark that can be configured, then passed back as an IDispatch to insert,
 * remove or delete it. Per-page enumeration pairs CountWatermarkObjects with
 * GetWatermarkObjectByIndex, both given the same page index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A7221169-0736-4813-B1EB-583674AE4E86")]
	public class PDFWatermarkMgrClass : IPDFWatermarkMgr, PDFWatermarkMgr
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1)]
		public virtual extern PDFWatermark CreateWatermarkObject();

		/// <summary>
		/// The object parameters of these three methods are marshalled as IDispatch, so whatever is
		/// passed must expose IDispatch to the server.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool DeleteWatermarkObject([In] [MarshalAs(UnmanagedType.IDispatch)] object wmarkobj);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool InsertWatermarkObject([In] [MarshalAs(UnmanagedType.IDispatch)] object wmarkobj, int lnPageIndex);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool RemoveWatermarkObject([In] [MarshalAs(UnmanagedType.IDispatch)] object wmarkobj);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(5)]
		public virtual extern int CountWatermarkObjects(int lnPageIndex);

		/// <summary>
		/// Returns an IDispatch wrapped as object; casting it to PDFWatermark makes the runtime
		/// query the COM object for that interface.
		/// </summary>
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern object GetWatermarkObjectByIndex(int lnPageIndex, int lnIndex);
	}
}
