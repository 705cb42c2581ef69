/*
 * Declares managed views of a native PDF component's automation objects: find results, annotations
 * and the per-page lists that hold them, attachments and their manager, forms and form fields, and
 * outline entries. Every interface here is a ComImport dispatch interface, so calls go through
 * IDispatch by the DispId on each method rather than by the method's position in the declaration.
 * Strings cross as BSTRs and parameters typed object with UnmanagedType.Struct cross as VARIANTs.
 * Manager interfaces hand out child objects such as PDFAttachment, PDFFormField and PDFAnnot,
 * which callers then drive through the matching interface. The GUIDs and DispIds must match what
 * the native component exposes, and the compiler cannot catch a mismatch.
 */
namespace EvvaVan
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	//
	// COM Interfaces
	// 

	#region IFindResult interface

	//
	// This interface encapsulates a find result in one document
	// 
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("539A1B62-FB28-4418-998A-109578183D9D")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IFindResult
	{
		// Methods:
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		int GetFindPageNum();

		/// <summary>
		/// Returns the name of the file the result was found in, converted from a BSTR, so a page
		/// number from GetFindPageNum can be tied to its document.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFindFileName();

		/// <summary>
		/// Returns the matched text; with the page number and file name above it, this is all a
		/// find result carries.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFindString();
	}

	#endregion

	#region IPDFAnnot interface

	//
	// This interface encapsulates the document annotations
	// 
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("37951A54-6A03-437E-ADE4-1130D5CC419E")]
	public interface IPDFAnnot
	{
		// Methods:
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetType();

		/// <summary>
		/// A call through an IPDFAnnot reference binds to this dispatch member, which hides
		/// object.GetType and returns a string from the native annotation instead of a System.Type.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSubType();

		/// <summary>
		/// Returns the subtype string, the same kind of value that AddAnnot on IPDFPageAnnots takes
		/// as its SubType argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetContents();

		/// <summary>
		/// Writes the text that GetContents reads. With PreserveSig the native int comes back
		/// unchanged instead of being turned into an exception, so callers must check it
		/// themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		int SetContents([MarshalAs(UnmanagedType.BStr)] string Contents);

		/// <summary>
		/// Reads the popup's open state; HasPopup below tells whether the annotation has a popup at
		/// all.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(20)]
		bool IsPopupOpen();

		/// <summary>
		/// Like the other int-returning setters in this interface, it reports failure through its
		/// return value, not by throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(21)]
		int SetPopupOpen(bool Open);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(22)]
		bool HasPopup();

		/// <summary>
		/// The four ref floats act as output slots: the caller passes variables and the native side
		/// fills in left, top, right and bottom in that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(23)]
		int GetRect(ref float pLeft, ref float pTop, ref float pRight, ref float pBottom);

		/// <summary>
		/// Takes the same four edges in the same order as GetRect, so a rectangle read there can be
		/// adjusted and written back here.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(24)]
		int SetRect(float left, float top, float right, float bottom);

		/// <summary>
		/// Runs the annotation's action; HasAction below tells whether one exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		int DoAction();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(26)]
		bool HasAction();

		/// <summary>
		/// Marked state is read and written as a MarkState value in both directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		MarkState GetMarkedState();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(28)]
		int SetMarkedState(MarkState state);

		/// <summary>
		/// Review state uses the ReviewState enum for both reading and writing.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(29)]
		ReviewState GetReviewState();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(30)]
		int SetReviewState(ReviewState state);

		/// <summary>
		/// Returns a plain int while SetMigrationState takes a MigrationState value, so callers
		/// cast or compare the result themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(31)]
		int GetMigrationState();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(32)]
		int SetMigrationState(MigrationState state);

		/// <summary>
		/// Sets the starting point from two floats; GetStartingPoint reads it back through ref
		/// floats that the native side fills.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(33)]
		int SetStartingPoint(float PointX, float PointY);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(34)]
		int GetStartingPoint(ref float PointX, ref float PointY);

		/// <summary>
		/// The ending point follows the same set-by-value, read-by-ref pattern as the starting
		/// point.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(35)]
		int SetEndingPoint(float PointX, float PointY);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(36)]
		int GetEndingPoint(ref float PointX, ref float PointY);

		/// <summary>
		/// Takes the path of an image file to use as the media poster.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		int SetMediaPoster([MarshalAs(UnmanagedType.BStr)] string ImageFilePath);

		/// <summary>
		/// FilePath and ContentType cross as BSTRs; Embed and bShowCtrlBar are plain flags handed
		/// to the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(38)]
		int SetMultimedia(
			[MarshalAs(UnmanagedType.BStr)] string FilePath, 
			[MarshalAs(UnmanagedType.BStr)] string ContentType, 
			bool Embed, bool bShowCtrlBar);

		/// <summary>
		/// Point data is passed as a reference to an int together with a separate count in
		/// PointsCount. Polygon and pencil vertices below use the same shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(39)]
		int SetLinkQuadPoints(ref int PointsArray, int PointsCount);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(40)]
		int SetPolygonVertices(ref int PointsArray, int PointsCount);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(41)]
		int SetPencilVertices(ref int PointsArray, int PointsCount);

		/// <summary>
		/// Attaches the file at FilePath to this annotation and returns the native status.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(42)]
		int AttachFile([MarshalAs(UnmanagedType.BStr)] string FilePath);

		/// <summary>
		/// Declared void, so unlike the int setters above, no native status reaches the caller.
		/// nPageIndex picks the target page, and left, top and zoom go with it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(43)]
		void SetLinkGoToAction(int nPageIndex, float left, float top, float zoom);

		/// <summary>
		/// Also void: sets a link action from a URL string and returns nothing to check.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(44)]
		void SetLinkURLAction([MarshalAs(UnmanagedType.BStr)] string sURL);
	}

	#endregion

	#region IPDFAttachment interface

	//
	// Encapsulates a PDF attachment
	// 
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("282B55FC-F544-4063-9742-4AEFC7584779")]
	public interface IPDFAttachment
	{
		// Methods:
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		int GetFileName(ref int buffer, int lnSize);

		/// <summary>
		/// Returns bool rather than a status int, and takes the description as a BSTR, whereas
		/// GetFileName and GetDescription read through a buffer and size pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		bool SetDescription([MarshalAs(UnmanagedType.BStr)] string csDescription);

		/// <summary>
		/// Like GetFileName, the caller passes a buffer by reference with lnSize next to it and
		/// gets an int back.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int GetDescription(ref int buffer, int lnSize);

		/// <summary>
		/// The modified time comes back as a string, not a DateTime, so any parsing is left to the
		/// caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetModifiedTime();

		/// <summary>
		/// Content is read through the same buffer-by-reference and lnSize pair as the file name
		/// and description.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		int GetContent(ref int buffer, int lnSize);
	}

	#endregion

	#region IPDFAttachmentsMgr interface

	//
	// This interface encapsulates PDF attachments
	// 
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("7E43250B-32B2-436C-B747-1A4972875D7C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPDFAttachmentsMgr
	{
		// Methods:
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFAttachment AddAttachment([MarshalAs(UnmanagedType.BStr)] string csFilePath);

		/// <summary>
		/// Adds an attachment from in-memory data: buffer crosses as a VARIANT and lnFileSize gives
		/// its length. Unlike AddAttachment, the result is an untyped IDispatch object.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddAttachmentByFileBuffer(
			[MarshalAs(UnmanagedType.Struct)] object buffer, int lnFileSize);

		/// <summary>
		/// Together with GetAttachmentByIndex, this count lets a caller walk the attachments by
		/// index.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int CountAttachments();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFAttachment GetAttachmentByIndex(int lnIndex);

		/// <summary>
		/// Takes the attachment as an IDispatch object, so one obtained from AddAttachment or
		/// GetAttachmentByIndex can be passed back here. Returns bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		bool DeleteAttachment(
			[MarshalAs(UnmanagedType.IDispatch)] object attachment);
	}

	#endregion

	#region IPDFForm interface

	//
	// Interface encapsulating a PDF form
	//
	[ComImport]
	[Guid("AB5E9CA8-10C0-4B58-8BC4-F6A880921CB6")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPDFForm
	{
		// Methods:
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFFormField AddField(
			[MarshalAs(UnmanagedType.BStr)] string bstrFieldName, 
			[MarshalAs(UnmanagedType.BStr)] string bstrFieldType, 
			int pageIndex, float left, float top, float right, float bottom);
		
		/// <summary>
		/// Removes a field by the same name used with AddField or GetFieldByName; declared void, so
		/// no status comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void RemoveField(
			[MarshalAs(UnmanagedType.BStr)] string bstrFieldName);
		
		/// <summary>
		/// Writes form data to the FDF file at bstrFullPath. bEmptyFields is a flag, and arrFields
		/// crosses as a VARIANT, so a managed array can be supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void ExportToFDF(
			[MarshalAs(UnmanagedType.BStr)] string bstrFullPath, 
			bool bEmptyFields, 
			[MarshalAs(UnmanagedType.Struct)] object arrFields);
		
		/// <summary>
		/// Reads field data from an FDF file at bstrFullPath, the counterpart of ExportToFDF.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void ImportFromFDF(
			[MarshalAs(UnmanagedType.BStr)] string bstrFullPath);
		
		/// <summary>
		/// Fields can be reached by index, with GetFieldsCount giving the count, or by name through
		/// GetFieldByName; both return a PDFFormField.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFFormField GetFieldByIndex(int index);
		
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFFormField GetFieldByName(
			[MarshalAs(UnmanagedType.BStr)] string bstrFieldName);
		
		/// <summary>
		/// Count to pair with GetFieldByIndex when enumerating fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		int GetFieldsCount();
	}

	#endregion

	#region IPDFFormField interface

	//
	// Interface encapsulating form field functions
	//
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("A9883B7C-9822-4350-887D-68708A71983B")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPDFFormField
	{
		// Methods:
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(26)]
		void PopulateListOrComboBox(
			[MarshalAs(UnmanagedType.Struct)] object arrItems, 
			[MarshalAs(UnmanagedType.Struct)] object arrExportVal);

		/// <summary>
		/// The three color setters share one shape: a color-space name as a BSTR, followed by four
		/// float channel values named for both RGB and CMYK components.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		void SetBackgroundColor(
			[MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, 
			float redC, float greenM, float blueY, float AlphaK);

		/// <summary>
		/// Same parameter layout as SetBackgroundColor.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(28)]
		void SetBorderColor(
			[MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, 
			float redC, float greenM, float blueY, float AlphaK);

		/// <summary>
		/// Same parameter layout as the other two color setters.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(29)]
		void SetForegroundColor(
			[MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, 
			float redC, float greenM, float blueY, float AlphaK);

		/// <summary>
		/// bstrFace selects the button face the caption applies to; SetButtonIcon takes the same
		/// face argument with an image path.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(30)]
		void SetButtonCaption(
			[MarshalAs(UnmanagedType.BStr)] string bstrFace, 
			[MarshalAs(UnmanagedType.BStr)] string bstrCaption);

		/// <summary>
		/// Sets the icon for the face named in bstrFace from the image file at bstrFilePath.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(31)]
		void SetButtonIcon(
			[MarshalAs(UnmanagedType.BStr)] string bstrFace, 
			[MarshalAs(UnmanagedType.BStr)] string bstrFilePath);

		/// <summary>
		/// Export values cross as a VARIANT, like arrExportVal in PopulateListOrComboBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(32)]
		void SetExportValues(
			[MarshalAs(UnmanagedType.Struct)] object arrExportVal);

		/// <summary>
		/// bstrTrigger names when the action fires, and the script text is passed as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(33)]
		void SetJavaScriptAction(
			[MarshalAs(UnmanagedType.BStr)] string bstrTrigger, 
			[MarshalAs(UnmanagedType.BStr)] string bstrJavaScript);

		/// <summary>
		/// bFlags is a short here, while SetSubmitFormAction takes an int. Both take their field
		/// list as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(34)]
		void SetResetFormAction(
			[MarshalAs(UnmanagedType.BStr)] string bstrTrigger, 
			short bFlags, 
			[MarshalAs(UnmanagedType.Struct)] object arrFields);

		/// <summary>
		/// Takes a trigger, a target URL, int flags and a field list passed as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(35)]
		void SetSubmitFormAction(
			[MarshalAs(UnmanagedType.BStr)] string bstrTrigger, 
			[MarshalAs(UnmanagedType.BStr)] string bstrURL, 
			int bFlags, [MarshalAs(UnmanagedType.Struct)] object arrFields);

		/// <summary>
		/// A field can have several terminal fields. Each getter below takes lnIndex and returns
		/// one value, so reading a full rectangle takes four calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(36)]
		int GetTerminalFieldsCount();

		/// <summary>
		/// Returns the page index of the terminal field at lnIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		int GetTerminalFieldPageIndex(int lnIndex);

		/// <summary>
		/// Each position getter returns one edge of the terminal field at lnIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(38)]
		float GetTerminalFieldPosTop(int lnIndex);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(39)]
		float GetTerminalFieldPosLeft(int lnIndex);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(40)]
		float GetTerminalFieldPosRight(int lnIndex);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(41)]
		float GetTerminalFieldPosBottom(int lnIndex);
	}

	#endregion

	#region IPDFOutline interface

	//
	// This interface is used for navigating the PDF outline.
	// 
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("1C1D02E4-0855-4C72-9187-353A9D41143F")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPDFOutline
	{
		// Methods:
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void NavigateOutline();

		/// <summary>
		/// Returns the title as a BSTR string; GetOutLineTitle2 returns it as a VARIANT instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetOutlineTitle();

		/// <summary>
		/// The VARIANT arrives as object, so the caller must check its runtime type before using
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetOutLineTitle2();
	}

	#endregion

	#region IPDFPageAnnots interface

	//
	// This interface has all annotations in one page.
	// 
	[ComImport]
	[Guid("57563464-DEE0-4BC8-A464-6E3CE4A62030")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPDFPageAnnots
	{
		// Methods:
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFAnnot GetAnnot(int AnnotIndex);

		/// <summary>
		/// Creates an annotation with the given SubType and rectangle, placed after
		/// AnnotToAddAfter, and returns the new PDFAnnot.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFAnnot AddAnnot(
			[MarshalAs(UnmanagedType.Interface)] PDFAnnot AnnotToAddAfter, 
			[MarshalAs(UnmanagedType.BStr)] string SubType, 
			float left, float top, float right, float bottom);

		/// <summary>
		/// Takes the annotation object itself, not its index, and returns a native status int.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int RemoveAnnot(
			[MarshalAs(UnmanagedType.Interface)] PDFAnnot AnnotToRemove);

		/// <summary>
		/// Maps an annotation back to its index, the inverse of GetAnnot.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		int GetAnnotIndex(
			[MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot);

		/// <summary>
		/// Together with GetAnnot, this count lets a caller enumerate the page's annotations.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		int GetAnnotsCount();
	}

	#endregion
}
