/*
 * Lets managed code create and drive a native COM control that opens, displays, searches,
 * annotates, watermarks and prints PDF documents. Constructing the class makes the runtime create
 * the native object by the GUID on the class. Each method is an extern stub with no managed body,
 * so every call goes to that object under the dispatch ID on its attribute. Events reach managed
 * handlers through the implemented _DEvviriaReaderSDKEvents_Event interface. No state is kept on
 * the managed side: whatever a later call relies on, such as the open document, a search position
 * or the navigation history, lives in the native object between calls.
 */
namespace EvvaVan {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport means a ComImport class may hold only extern members and no fields or method
    /// bodies; adding managed code here would stop it compiling as an import.
    /// ClassInterfaceType.None suppresses a generated class interface, so the object is reached
    /// only through the interfaces listed on the class. ComSourceInterfaces takes a null-separated
    /// list of event interface names ended by a double null, and here it holds one name. The
    /// TypeLibType flags mark the type as creatable and as a control.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("B363BA52-4FDB-42B6-ACA7-C9C6C1223236")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("EvvaVan._DEvviriaReaderSDKEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class EvviriaReaderSDKClass : _DEvviriaReaderSDK, EvviriaReaderSDK, _DEvviriaReaderSDKEvents_Event {
        
        /// <summary>
        /// PreserveSig, which every member carries, keeps each signature as declared. A bool or int
        /// result is therefore the native member's own return value, not one unwrapped from an
        /// HRESULT out-parameter, so callers must test the returned flag. Both strings cross as
        /// BSTRs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool OpenFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string file_path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// nIndex is a 16-bit short, the same width CountTools and GetToolByIndex use for tool
        /// counts and indexes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowToolbarButton(short nIndex, bool bShow);
        
        /// <summary>
        /// The single-bool toggles from here through ShowToolBar return nothing, so the call itself
        /// gives no sign of whether the bar's state changed. ShowNavigationPanels and
        /// ShowWatermark, by contrast, do return a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowStatusBar(bool bShow);
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowBookmark(bool bShow);
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowToolBar(bool bShow);
        
        /// <summary>
        /// page_index is a 32-bit int, while GetPageHeight, GetPageWidth, IsDualPage,
        /// CountHyperLinks and GetBitmap take a short page index. An index above 32767 fits here
        /// but not in those members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GoToPage(int page_index);
        
        /// <summary>
        /// Both the licence identifier and the code go out as BSTRs. With a void result, nothing in
        /// the call reports whether unlocking took effect; UnLockActiveXEx and AddLicense take a
        /// single string instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void UnLockActiveX([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lisence_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string unlock_code);
        
        /// <summary>
        /// CloseFile takes no argument, so it acts on whatever document the native object currently
        /// holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void CloseFile();
        
        /// <summary>
        /// The buffer is passed as a 32-bit integer holding an address, with its byte length
        /// alongside. OpenBuffer takes the data as a VARIANT and OpenStream as an IUnknown stream,
        /// so callers can choose how to hand over in-memory content.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool OpenMemFile(int pBuffer, int size, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// Only the direction is passed. The text and match options must already be held by the
        /// native object from an earlier search call, and the bool result tells whether another
        /// match was found.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool FindNext(bool bSearchDown);
        
        /// <summary>
        /// Outline nodes travel as COM interface pointers in both directions. With
        /// GetOutlineNextSibling this is the only outline navigation in the class, so a walk goes
        /// from a node to its first child and then from sibling to sibling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFOutline GetOutlineFirstChild([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PDFOutline outline);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFOutline GetOutlineNextSibling([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PDFOutline outline);
        
        /// <summary>
        /// Unlike FindFirst, this names a file by path rather than searching the open document. The
        /// FindResult it returns can be handed to GoToSearchResult.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern FindResult FindFileFirst([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string file_path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        
        /// <summary>
        /// FindFileNext takes no arguments, so the file, text and match options for continuing come
        /// from the object's state left by FindFileFirst or FindFileFirstEx.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern FindResult FindFileNext();
        
        /// <summary>
        /// This pairs with ExistForwardStack, which reports whether a forward step is available
        /// without moving. The bool here is the native result of the attempted step.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool GoForwardStack();
        
        /// <summary>
        /// This mirrors GoForwardStack; ExistBackwardStack lets a caller test first, for example to
        /// enable or disable a Back button.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool GoBackwardStack();
        
        /// <summary>
        /// The mode goes in as the BrowseMode enum. GetLayoutShowMode hands it back as a plain
        /// short through a ref parameter, so reading it back needs a cast to BrowseMode before
        /// comparing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetLayoutShowMode([System.Runtime.InteropServices.InAttribute()] BrowseMode nShowMode, short nFacingCount);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ExistForwardStack();
        
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ExistBackwardStack();
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void PrintWithDialog();
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetFileStreamOption(bool bFileStream);
        
        /// <summary>
        /// The count is a short, and GetToolByIndex takes a short index and returns the tool's name
        /// as a BSTR. Enumerating tools means one GetToolByIndex call per index within this count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern short CountTools();
        
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetToolByIndex(short nIndex);
        
        /// <summary>
        /// This returns a separate PDFPrinter interface instead of a bool. Printing through it does
        /// not depend on the document open in the viewer; OpenMemFileForPrinter gives the same
        /// result from an in-memory buffer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFPrinter OpenFileForPrinter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string file_path);
        
        /// <summary>
        /// The rectangle is given as left, top, right, bottom in page units. GetHyperLinkRect
        /// reports its rectangle as top, left, bottom, right, so values copied between them must be
        /// reordered.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void Highlight(int nPageIndex, float left, float top, float right, float bottom);
        
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void RemoveAllHighlight();
        
        /// <summary>
        /// Float page coordinates map to integer client pixels written back through the ref
        /// parameters, so fractions are lost. The bool reports whether the mapping succeeded. The
        /// inverse, ConvertClientCoordToPageCoord, also returns the page index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ConvertPageCoordToClientCoord(int nPageIndex, float PageX, float PageY, ref int pnClientX, ref int pnClientY);
        
        /// <summary>
        /// Form data goes to and from an FDF file named by path; ExportAnnotsToFDFFile and
        /// ImportAnnotsFromFDFFile do the same for annotations. Each returns a bool success flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ExportFormToFDFFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FDFFileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ImportFormFromFDFFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FDFFileName);
        
        /// <summary>
        /// SaveAs and Save both return void, so a failed write is not reported through the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SaveAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void Save();
        
        /// <summary>
        /// The search text goes as a BSTR. FindFirstEx takes the same arguments but passes the text
        /// as a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool FindFirst([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        
        /// <summary>
        /// PageNo is a 32-bit page number, and the call returns nothing. RemoveAllHighlight takes
        /// no page and no arguments at all.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SearchAndHighlightAllTextOnPage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string searchstring, bool bMatchCase, bool bMatchWholeWord, int PageNo);
        
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowTitleBar(bool bShow);
        
        /// <summary>
        /// Only a password is passed; no path, buffer or stream. Where the data comes from is
        /// decided inside the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool OpenCustomFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowFormFieldsMessageBar(bool bShow);
        
        /// <summary>
        /// The page text comes back as one BSTR. GetPageTextW instead fills a caller-supplied
        /// buffer through ref integers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPageText(int nPageIndex);
        
        /// <summary>
        /// The image rectangle is given as left, bottom, width and height, which differs from
        /// Highlight's four edges. alpha and Rotate are shorts, and the int result is the native
        /// member's return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int AddImageObject(int nPageIndex, float left, float bottom, float width, float height, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string BmpFileName, short alpha, short Rotate);
        
        /// <summary>
        /// FindFormFieldsTextNext takes no arguments, so the text and case option set here are what
        /// later Next calls continue with.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool FindFormFieldsTextFirst([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string searchstring, bool bMatchCase);
        
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool FindFormFieldsTextNext();
        
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SubmitForm([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string csDestination);
        
        /// <summary>
        /// The buffer travels as a VARIANT, so a managed array or other variant-compatible value
        /// can be passed. size is passed separately as a 32-bit count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool OpenBuffer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object buffer, int size, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ExportAnnotsToFDFFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FDFFileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ImportAnnotsFromFDFFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FDFFileName);
        
        /// <summary>
        /// The link count is a 16-bit short for a short page index. HighlightHyperLink,
        /// GetHyperLinkRect and GetHyperLinkInfo each take a page and link index pair within that
        /// count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern short CountHyperLinks(short nPageIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void HighlightHyperLink(short nPageIndex, short nLinkIndex);
        
        /// <summary>
        /// The four edges come back through ref floats in the order top, left, bottom, right. The
        /// bool tells whether the values were filled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool GetHyperLinkRect(short nPageIndex, short nIndex, ref float top, ref float left, ref float bottom, ref float right);
        
        /// <summary>
        /// Link type and data return as BSTRs and the destination as a Link_Dest interface, all
        /// through ref parameters. That Link_Dest can be passed to GoToPageDest.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool GetHyperLinkInfo(short nPageIndex, short nIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string linktype, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string linkdata, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Link_Dest linkdest);
        
        /// <summary>
        /// The selection is returned as a BSTR. GetSelectedTextEx copies it into a caller buffer
        /// instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetSelectedText();
        
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowDocumentInfoDialog();
        
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowDocJsDialog();
        
        /// <summary>
        /// The @ prefix lets the keyword "string" serve as the parameter name; AddWaterMark and
        /// CreateWatermarkBMP use the same escape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetContextMenuString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string @string);
        
        /// <summary>
        /// The document comes back as an untyped IUnknown in a managed object. OpenStream accepts
        /// an IUnknown stream, so the result can be passed back to reopen content.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object SaveToStream();
        
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowJsConsoleDialog();
        
        /// <summary>
        /// The view rectangle is given as left, top, width and height, a third rectangle convention
        /// beside Highlight and AddImageObject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetViewRect(float left, float top, float width, float height);
        
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ShowAllPopup(bool bShow);
        
        /// <summary>
        /// The language is chosen by a 16-bit numeric ID here. SetCurrentLanguageByString chooses
        /// it by a string whose parameter is named FileName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetCurrentLanguage(short LanguageID);
        
        /// <summary>
        /// The permissions come back as one 32-bit int; SetUserPermission takes an int of the same
        /// width.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetDocPermissions();
        
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetVisibleLeftTopPage();
        
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool OpenStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Stream, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password);
        
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetBDrawAnnot(bool bDrawAnnot);
        
        /// <summary>
        /// pageIndex is a short here, unlike GoToPage's int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool IsDualPage(short pageIndex);
        
        /// <summary>
        /// FontColor is aliased to OLE_COLOR. In its RGB form the low byte is red, the next green
        /// and the third blue, so pure red is 0x000000FF and pure blue 0x00FF0000. Position is
        /// given by left and bottom.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool AddWaterMark(short page, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string @string, float left, float bottom, short FontSize, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint FontColor, short textmode, short alpha, short Rotate);
        
        /// <summary>
        /// Both the output path and the page-range text go as BSTRs; how the range text is parsed
        /// is decided inside the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ExportPagesToPDF([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPDFFileName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPageRangeString);
        
        /// <summary>
        /// The source rectangle is ordered left, top, right, bottom, and the output size is in
        /// pixels. The int result is the native return value, not a managed bitmap.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetBitmap(short nPageIndex, int pixelWidth, int pixelHeight, float rectLeft, float rectTop, float rectRight, float rectBottom, int PixelFormat);
        
        /// <summary>
        /// GetPageHeight and GetPageWidth return float page dimensions for a 16-bit page index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern float GetPageHeight(short nPageIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern float GetPageWidth(short nPageIndex);
        
        /// <summary>
        /// GoToNextPage and GoToPrevPage take no page and return nothing, moving relative to the
        /// page the object currently shows.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GoToNextPage();
        
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GoToPrevPage();
        
        /// <summary>
        /// The key goes as a BSTR with no result, like the UnLockActiveX members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void AddLicense([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string license_key);
        
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetCurrentLanguageByString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void EnableHyperLink(bool bEnable);
        
        /// <summary>
        /// The bool tells whether the log path was accepted; SetCrashLog has the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetLogFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// The page index and float page position are written back through ref parameters.
        /// ConvertClientCoordToPageCoordEx returns the same three values as VARIANTs instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ConvertClientCoordToPageCoord(int nClientX, int nClientY, ref int pnPageIndex, ref float pPageX, ref float pPageY);
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetFacingCoverLeft(bool bLeft);
        
        /// <summary>
        /// This takes a FindResult such as the one FindFileFirst or FindFileNext returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GoToSearchResult([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] FindResult FindResult);
        
        /// <summary>
        /// Scrolling is relative in whole client pixels. GetScrollLocation reads the resulting
        /// position back through ref ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void ScrollView(int dx, int dy);
        
        /// <summary>
        /// This navigates to a float position within a page given by a 32-bit index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GoToPagePos(int nPageIndex, float PageX, float PageY);
        
        /// <summary>
        /// The destination is a Link_Dest interface, such as the one GetHyperLinkInfo writes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GoToPageDest([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Link_Dest Link_Dest);
        
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFForm GetCurrentForm();
        
        /// <summary>
        /// Unlike EnableHyperLink, which returns void, this returns a bool from the native member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool EnableToolTip(bool bEnable);
        
        /// <summary>
        /// Server name, credentials, remote path and file password all go as BSTRs. port is a plain
        /// 32-bit int and Passive selects the FTP passive mode flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool OpenFtpFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ftpName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string userName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string userPassword, int port, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filePassword, bool Passive);
        
        /// <summary>
        /// Server, credentials and port are passed on every call. UploadCurFileToFTPEx takes only a
        /// path, so it must rely on connection details already held by the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool UploadCurFileToFTP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ftpName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string userName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string userPassword, int port, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Annotations for one page come back as a PDFPageAnnots interface for a 32-bit page index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFPageAnnots GetPageAnnots(int pageIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFormatTool GetFormatTool();
        
        /// <summary>
        /// The unit is selected by a 16-bit code whose values are defined by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetPDFMeasureUnit([System.Runtime.InteropServices.InAttribute()] short nType);
        
        /// <summary>
        /// The horizontal and vertical positions are written back through the ref ints; the Ex form
        /// returns them as VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GetScrollLocation(ref int HPos, ref int VPos);
        
        /// <summary>
        /// The window handle is passed as a 32-bit int; GetCurrentWnd returns it at the same width.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetCurrentWnd(int hWnd);
        
        /// <summary>
        /// The new user password goes as a BSTR and the bool reports whether it was applied;
        /// SetOwnerPassword has the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(114)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetUserPassword([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNewValue);
        
        /// <summary>
        /// dwPermission is a 32-bit value of the same width GetDocPermissions returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetUserPermission([System.Runtime.InteropServices.InAttribute()] int dwPermission);
        
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetOwnerPassword([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszNewValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ShowNavigationPanels(bool bShow);
        
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetCurrentWnd();
        
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetCtrlInstance();
        
        /// <summary>
        /// Both values come back as shorts through ref parameters. The mode is not typed as
        /// BrowseMode here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GetLayoutShowMode(ref short pnShowMode, ref short pnFacingCount);
        
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool GetPanelStatus();
        
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void UnLockActiveXEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strLicense);
        
        /// <summary>
        /// Both the buffer address and its length go by ref, so the native side can write back
        /// either one. The int result is its own return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetPageTextW(int nPageIndex, ref int pBuffer, ref int nBuflen);
        
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ShowNavPanelByString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpszPanelName);
        
        /// <summary>
        /// The search text is a VARIANT rather than FindFirst's BSTR, so a managed string boxed as
        /// object is passed as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool FindFirstEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object search_string, bool bMatchCase, bool bMatchWholeWord);
        
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void SetModulePath([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lpFolderName);
        
        /// <summary>
        /// Unlike FindFileFirst, the result comes back as an IDispatch in a managed object. Callers
        /// must cast it to the interface they expect, and a password is passed for the searched
        /// file.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object FindFileFirstEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string file_path, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Password, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object search_string, bool bMatchCase, bool bMatchWholeWord);
        
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool UploadCurFileToFTPEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Each output is a VARIANT written back by ref. A caller reads the boxed values and
        /// converts them to an int page index and float coordinates.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ConvertClientCoordToPageCoordEx(int nClientX, int nClientY, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pnPageIndex, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pPageX, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pPageY);
        
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void GetScrollLocationEx([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object HPos, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object VPos);
        
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetCrashLog([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// The buffer address is a 32-bit int with its byte size, and the result is a PDFPrinter
        /// like OpenFileForPrinter's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFPrinter OpenMemFileForPrinter(int buffer, int size);
        
        /// <summary>
        /// Here the buffer address goes by ref but nBuflen goes by value, unlike GetPageTextW where
        /// the length is also by ref.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetSelectedTextEx(ref int pBuffer, int nBuflen);
        
        /// <summary>
        /// Font face, character set, size, mode, alpha and OLE_COLOR text colour build a bitmap
        /// inside the native object. The returned int is the bitmap value passed as lnBmp to
        /// SetWatermarkContent, GetWatermarkBmpWidth, GetWatermarkBmpHeight, CloneBMPSource and
        /// DeleteWatermarkBMP.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int CreateWatermarkBMP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string @string, short lfCharSet, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string lfFaceName, short sFontSize, short sTextMode, short sAlpha, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint clrTextColor);
        
        /// <summary>
        /// The bitmap is placed by its centre point in floats with an integer width and height.
        /// AddWaterMark positions by left and bottom instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetWatermarkContent(int lnBmp, float center_x, float center_y, int width, int height, short sAlpha, short Rotate, bool bUseDefaults);
        
        [System.Runtime.InteropServices.DispIdAttribute(136)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFAttachmentsMgr GetAttachmentsMgr();
        
        /// <summary>
        /// The lnBmp value here is one obtained from CreateWatermarkBMP or CloneBMPSource.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool DeleteWatermarkBMP(int lnBmp);
        
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern PDFWatermarkMgr GetWatermarkMgr();
        
        /// <summary>
        /// ShowWatermark, InsertDynWatermarkToAllPages and RemoveAllDynWatermarks each return a
        /// bool from the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(139)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool ShowWatermark(bool bShow);
        
        [System.Runtime.InteropServices.DispIdAttribute(140)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool InsertDynWatermarkToAllPages();
        
        [System.Runtime.InteropServices.DispIdAttribute(141)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool RemoveAllDynWatermarks();
        
        /// <summary>
        /// GetViewerWidth and GetViewerHeight return the viewer size as 32-bit ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetViewerWidth();
        
        [System.Runtime.InteropServices.DispIdAttribute(143)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetViewerHeight();
        
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetWatermarkBmpWidth(int lnBmp);
        
        [System.Runtime.InteropServices.DispIdAttribute(145)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int GetWatermarkBmpHeight(int lnBmp);
        
        /// <summary>
        /// A new int bitmap value is returned for the given lnBmp, usable wherever
        /// CreateWatermarkBMP's result is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(146)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern int CloneBMPSource(int lnBmp);
        
        /// <summary>
        /// The panel button state is set by a 32-bit flag value whose bits are defined by the
        /// native object; SetButtonStateOnFAPanel has the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetButtonStateOnBMPanel(int lnFlag);
        
        [System.Runtime.InteropServices.DispIdAttribute(148)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern bool SetButtonStateOnFAPanel(int lnFlag);
        
        /// <summary>
        /// -552 is the reserved standard dispatch ID for a control's about box in OLE.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.InteropServices.PreserveSigAttribute()]
        public virtual extern void AboutBox();
    }
}
