/*
 * Configures one watermark object held by the COM server. Its image is set from an int value or a
 * bitmap handle, and its placement from six doubles. A content-mark string can be set and read
 * back. Most members return a bool from the server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	[ComImport]
	[Guid("314D025E-1373-45A7-871B-52371CBCFF6A")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PDFWatermarkClass : IPDFWatermark, PDFWatermark
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool SetBitmap(int lnBmp);

		/// <summary>
		/// The six doubles pass by value in order a to f; the server decides how they combine.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(2)]
		public virtual extern bool SetMatrix(double a, double b, double c, double d, double e, double f);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool SetContentMark([In] [MarshalAs(UnmanagedType.BStr)] string csContentMark);

		/// <summary>
		/// buffer is passed by reference, so the server receives the address of the caller's single
		/// int, while lnSize goes by value.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int GetContentMark(ref int buffer, int lnSize);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(5)]
		public virtual extern bool SetBitmapByHandle(int hBitmap);
	}
}
