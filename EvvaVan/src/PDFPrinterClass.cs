/*
 * Drives printing through the COM server: a paper size is set as a raw int, InputPrintInfo returns
 * a bool, and printing runs either with a dialog or quietly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("B4723443-08D4-497B-A0A7-E46B386F2965")]
	public class PDFPrinterClass : IPDFPrinter, PDFPrinter
	{
		/// <summary>
		/// DispIds start at 14 here and must match the server's numbering for late-bound calls to
		/// reach the right member.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void PrintWithDialog();

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(15)]
		public virtual extern void PrintQuiet();

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetPaperSize(int paperSize);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool InputPrintInfo();
	}
}
