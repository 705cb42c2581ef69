/*
 * Declares the dispatch-only COM interface through which managed code drives a native viewer
 * control. Every member call goes to IDispatch::Invoke using the member's DispId, with arguments
 * packed into VARIANTs. The members cover opening documents from paths, memory, buffers, streams
 * and FTP, page navigation and layout, text search, forms and annotations, coordinate conversion,
 * printing and watermarks. Several members rely on state the control keeps between calls: a "next"
 * search continues an earlier "first", an outline or hyperlink is walked by index or sibling, and
 * watermark bitmaps are referred to by an int handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvvaVan
{
    /// <summary>
    /// FDispatchable and InterfaceIsIDispatch make every call late-bound, so member order here has
    /// no effect. Each DispId must match the control's type library exactly, or a call reaches the
    /// wrong member or none. ComImport means no managed class implements this interface. A caller
    /// gets it by casting an existing COM object, which issues QueryInterface for the Guid below.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("C27B287C-69C1-44B9-9700-D3D85D480DD8")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DEvviriaReaderSDK
    {
        /// <summary>
        /// Both strings travel as BSTRs and the result comes back as a VARIANT_BOOL, mapped to
        /// bool. Password is always passed, so a caller opening an unprotected file still has to
        /// supply a string for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        bool OpenFile([MarshalAs(UnmanagedType.BStr)] [In] string file_path, [MarshalAs(UnmanagedType.BStr)] string Password);
        
        /// <summary>
        /// nIndex is a short, the same type CountTools returns, so a tool index from that count can
        /// be passed without a range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        void ShowToolbarButton(short nIndex, bool bShow);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowStatusBar(bool bShow);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowBookmark(bool bShow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        void ShowToolBar(bool bShow);
        
        /// <summary>
        /// page_index is an int here, while GetPageWidth, IsDualPage, CountHyperLinks and others
        /// take a short page index. An int index reused for those members needs a checked cast:
        /// 40000 exceeds the short maximum of 32767, and an unchecked cast turns it into -25536.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        void GoToPage(int page_index);
        
        /// <summary>
        /// UnLockActiveXEx takes a single license string and AddLicense a key, so this member is
        /// one of three ways to pass licensing data to the control.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UnLockActiveX([MarshalAs(UnmanagedType.BStr)] string lisence_id, [MarshalAs(UnmanagedType.BStr)] string unlock_code);
        
        /// <summary>
        /// Takes no argument, so it acts on whatever document the control currently holds from one
        /// of the Open members.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CloseFile();
        
        /// <summary>
        /// pBuffer is an ordinary int copied into the VARIANT, so the marshaller neither pins nor
        /// copies any managed array for it. The caller has to supply an address and size for memory
        /// it keeps valid itself.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool OpenMemFile(int pBuffer, int size, [MarshalAs(UnmanagedType.BStr)] string Password);
        /// <summary>
        /// Takes no search string, so it can only continue from search state the control kept after
        /// an earlier FindFirst or FindFirstEx. bSearchDown chooses the direction for this step
        /// only.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        bool FindNext(bool bSearchDown);
        
        /// <summary>
        /// Passing an outline here and then passing each result to GetOutlineNextSibling walks one
        /// level of the outline tree. Repeating the first-child call on each node descends a level.
        /// Each returned reference is a runtime callable wrapper around the control's object.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFOutline GetOutlineFirstChild([MarshalAs(UnmanagedType.Interface)] PDFOutline outline);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFOutline GetOutlineNextSibling([MarshalAs(UnmanagedType.Interface)] [In] PDFOutline outline);
        
        /// <summary>
        /// Searches a file named by path instead of the open document and returns a FindResult.
        /// FindFileNext takes no arguments, so it continues from state this call left in the
        /// control. A FindResult from either call can be handed to GoToSearchResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FindResult FindFileFirst([MarshalAs(UnmanagedType.BStr)] string file_path, [MarshalAs(UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        
        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FindResult FindFileNext();
        
        /// <summary>
        /// GoForwardStack and GoBackwardStack report success as bool. ExistForwardStack and
        /// ExistBackwardStack let a caller test first, for example to enable or disable navigation
        /// buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        bool GoForwardStack();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        bool GoBackwardStack();
        
        /// <summary>
        /// BrowseMode crosses as its underlying integer value. GetLayoutShowMode returns the mode
        /// through a ref short, so reading the mode back needs a cast to BrowseMode.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetLayoutShowMode(BrowseMode nShowMode, short nFacingCount);
        
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ExistForwardStack();
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ExistBackwardStack();
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintWithDialog();
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFileStreamOption(bool bFileStream);
        
        /// <summary>
        /// Returns a short count that pairs with GetToolByIndex. Looping an index from 0 while it
        /// is below this count lists the tool names as BSTRs converted to strings.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short CountTools();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetToolByIndex(short nIndex);
        
        /// <summary>
        /// Returns a separate PDFPrinter object for a file given by path, so printing through it
        /// does not need the document open in the view. OpenMemFileForPrinter is the same idea for
        /// memory given as an int address and size.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFPrinter OpenFileForPrinter([MarshalAs(UnmanagedType.BStr)] string file_path);
        
        /// <summary>
        /// The rectangle is given by four edges on the page named by nPageIndex, in page units as
        /// floats. RemoveAllHighlight takes no page, so it clears highlights across the whole
        /// document.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Highlight(int nPageIndex, float left, float top, float right, float bottom);
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAllHighlight();
        /// <summary>
        /// pnClientX and pnClientY are by-reference outputs written by the control; their incoming
        /// values are only placeholders. ConvertClientCoordToPageCoord goes the other way and also
        /// reports which page a client point falls on.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ConvertPageCoordToClientCoord(int nPageIndex, float PageX, float PageY,
                                           ref int pnClientX, ref int pnClientY);
        /// <summary>
        /// Form data moves to and from FDF files named by path. ExportAnnotsToFDFFile and
        /// ImportAnnotsFromFDFFile do the same for annotations, and each reports success as bool.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ExportFormToFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ImportFormFromFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        /// <summary>
        /// SaveAs writes to a new path, while Save takes no name and writes back to the document's
        /// current location. Neither returns a status.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SaveAs([MarshalAs(UnmanagedType.BStr)] string FileName);
        
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Save();
        /// <summary>
        /// Starts a search in the open document that FindNext can continue. FindFirstEx is the same
        /// search but takes the text as a VARIANT.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool FindFirst([MarshalAs(UnmanagedType.BStr)] string search_string, bool bMatchCase, bool bMatchWholeWord);
        /// <summary>
        /// Works on a single page given by PageNo and returns nothing. The caller cannot learn the
        /// match count from this member; RemoveAllHighlight is the way to clear the marks it
        /// leaves.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SearchAndHighlightAllTextOnPage([MarshalAs(UnmanagedType.BStr)] string searchstring, bool bMatchCase,
                                             bool bMatchWholeWord, int PageNo);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        void ShowTitleBar(bool bShow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        bool OpenCustomFile([MarshalAs(UnmanagedType.BStr)] string Password);
        
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowFormFieldsMessageBar(bool bShow);
        
        /// <summary>
        /// The control's BSTR is converted to a managed string on return. GetPageTextW is the
        /// buffer-based alternative that reports through ref ints instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPageText(int nPageIndex);
        
        /// <summary>
        /// Unlike Highlight's four edges, the image rectangle is a lower-left corner plus a size.
        /// With left 50, bottom 100, width 200 and height 80, the image spans x from 50 to 250 and
        /// y from 100 to 180. alpha and Rotate are shorts, and the int result comes from the
        /// control.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int AddImageObject(int nPageIndex, float left, float bottom, float width, float height,
                           [MarshalAs(UnmanagedType.BStr)] string BmpFileName, short alpha, short Rotate);
        /// <summary>
        /// FindFormFieldsTextNext takes no arguments and continues from the search this call
        /// starts. Only form-field text is searched, and there is no whole-word option.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool FindFormFieldsTextFirst([MarshalAs(UnmanagedType.BStr)] string searchstring, bool bMatchCase);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(58)]
        bool FindFormFieldsTextNext();
        [DispId(59)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SubmitForm([MarshalAs(UnmanagedType.BStr)] string csDestination);
        /// <summary>
        /// An object marshalled as UnmanagedType.Struct becomes a VARIANT. A managed byte[] placed
        /// in it crosses as a SAFEARRAY of bytes, and size is passed separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(60)]
        bool OpenBuffer([MarshalAs(UnmanagedType.Struct)] object buffer, int size,
                        [MarshalAs(UnmanagedType.BStr)] string Password);
        
        [DispId(61)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ExportAnnotsToFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        [DispId(62)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ImportAnnotsFromFDFFile([MarshalAs(UnmanagedType.BStr)] string FDFFileName);
        
        /// <summary>
        /// The count is per page and a short. Link indexes from 0 up to this count feed
        /// HighlightHyperLink, GetHyperLinkRect and GetHyperLinkInfo for the same page.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short CountHyperLinks(short nPageIndex);
        [DispId(64)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void HighlightHyperLink(short nPageIndex, short nLinkIndex);
        /// <summary>
        /// The four floats are outputs written by the control, in the order top, left, bottom,
        /// right. Highlight takes left, top, right, bottom, so a link rectangle forwarded to it
        /// must be reordered.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(65)]
        bool GetHyperLinkRect(short nPageIndex, short nIndex, ref float top, ref float left, ref float bottom,
                              ref float right);
        /// <summary>
        /// linktype, linkdata and linkdest are by-reference outputs the control can replace. A
        /// Link_Dest obtained here can be passed to GoToPageDest to jump to the link's target.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetHyperLinkInfo(short nPageIndex,   short nIndex, [MarshalAs(UnmanagedType.BStr)] ref string linktype, [MarshalAs(UnmanagedType.BStr)] ref string linkdata,
                              [MarshalAs(UnmanagedType.Interface)] ref Link_Dest linkdest);
        [DispId(67)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedText();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(68)]
        void ShowDocumentInfoDialog();
        [DispId(69)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowDocJsDialog();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(70)]
        void SetContextMenuString([MarshalAs(UnmanagedType.BStr)] string @string);
        /// <summary>
        /// Returns an IUnknown as a plain object. The same object can be given back to OpenStream,
        /// which also takes an IUnknown.
        /// </summary>
        [DispId(71)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object SaveToStream();
        [DispId(72)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowJsConsoleDialog();
        [DispId(76)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetViewRect(float left, float top, float width, float height);
        [DispId(79)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowAllPopup(bool bShow);
        [DispId(81)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetCurrentLanguage(short LanguageID);
        /// <summary>
        /// Returns an int chosen by the control. SetUserPermission takes an int of the same width,
        /// so a value read here can be passed back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(82)]
        int GetDocPermissions();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(83)]
        int GetVisibleLeftTopPage();
        
        /// <summary>
        /// The stream is an input only ([In]) and goes across as IUnknown. It has to be a COM
        /// object, such as one from SaveToStream, not an ordinary managed Stream.
        /// </summary>
        [DispId(84)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool OpenStream([MarshalAs(UnmanagedType.IUnknown)] [In] object Stream, [MarshalAs(UnmanagedType.BStr)] string Password);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(85)]
        void SetBDrawAnnot(bool bDrawAnnot);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(86)]
        bool IsDualPage(short pageIndex);
        
        /// <summary>
        /// FontColor is an OLE_COLOR held in a uint, where the low byte is red, then green, then
        /// blue. 0x000000FF is pure red and 0x00FF0000 is pure blue. page, FontSize, textmode,
        /// alpha and Rotate are all shorts.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(88)]
        bool AddWaterMark(short page, [MarshalAs(UnmanagedType.BStr)] string @string,
                          float left, float bottom, short FontSize,
                          [ComAliasName("stdole.OLE_COLOR")] [In] uint FontColor, short textmode, short alpha,
                          short Rotate);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(89)]
        bool ExportPagesToPDF([MarshalAs(UnmanagedType.BStr)] string lpszPDFFileName, [MarshalAs(UnmanagedType.BStr)] string lpszPageRangeString);
        /// <summary>
        /// Returns an int from the control rather than a managed bitmap. The requested pixel size
        /// and the float page rectangle are independent arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(90)]
        int GetBitmap(short nPageIndex, int pixelWidth, int pixelHeight, float rectLeft, float rectTop, float rectRight,
                      float rectBottom, int PixelFormat);
        /// <summary>
        /// GetPageHeight and GetPageWidth take a short page index and return page-space floats,
        /// which can size the rectangles given to Highlight or GetBitmap.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(91)]
        float GetPageHeight(short nPageIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(92)]
        float GetPageWidth(short nPageIndex);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(93)]
        void GoToNextPage();
        [DispId(94)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoToPrevPage();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(95)]
        void AddLicense([MarshalAs(UnmanagedType.BStr)] string license_key);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(96)]
        void SetCurrentLanguageByString([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(97)]
        void EnableHyperLink(bool bEnable);
        
        /// <summary>
        /// Returns bool so a caller can tell whether the control accepted the path. SetCrashLog
        /// follows the same pattern.
        /// </summary>
        [DispId(98)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetLogFile([MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// All three outputs are written by reference. pnPageIndex tells which page the client
        /// point falls on, and pPageX and pPageY are in that page's space.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(99)]
        bool ConvertClientCoordToPageCoord(int nClientX, int nClientY, ref int pnPageIndex, ref float pPageX, ref float pPageY);
        
        [DispId(100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetFacingCoverLeft(bool bLeft);
        
        /// <summary>
        /// Accepts a FindResult from FindFileFirst or FindFileNext and moves the view to it.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoToSearchResult([MarshalAs(UnmanagedType.Interface)] FindResult FindResult);
        /// <summary>
        /// Scrolls by a relative offset in client units. GetScrollLocation reads the resulting
        /// absolute position back through two ref ints.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ScrollView(int dx, int dy);
        
        [DispId(103)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoToPagePos(int nPageIndex, float PageX, float PageY);
        
        /// <summary>
        /// Accepts a Link_Dest such as the one GetHyperLinkInfo writes out, and moves the view to
        /// that destination.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GoToPageDest([MarshalAs(UnmanagedType.Interface)] Link_Dest Link_Dest);
        
        [DispId(105)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFForm GetCurrentForm();
        
        [DispId(106)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool EnableToolTip(bool bEnable);
        /// <summary>
        /// Host, credentials, port, remote path, document password and the Passive flag all travel
        /// in one call. The bool result is the only success signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(107)]
        bool OpenFtpFile([MarshalAs(UnmanagedType.BStr)] string ftpName, [MarshalAs(UnmanagedType.BStr)] string userName,
                         [MarshalAs(UnmanagedType.BStr)] string userPassword, int port, [MarshalAs(UnmanagedType.BStr)] string FilePath,
                         [MarshalAs(UnmanagedType.BStr)] string filePassword, bool Passive);
        
        /// <summary>
        /// Uploads the document currently open in the control. UploadCurFileToFTPEx takes only a
        /// path, so it supplies no host, credentials or port itself.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool UploadCurFileToFTP([MarshalAs(UnmanagedType.BStr)] string ftpName, [MarshalAs(UnmanagedType.BStr)] string userName,
                                [MarshalAs(UnmanagedType.BStr)] string userPassword, int port,
                                [MarshalAs(UnmanagedType.BStr)] string FilePath);
        [DispId(109)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFPageAnnots GetPageAnnots(int pageIndex);
        
        [DispId(110)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFormatTool GetFormatTool();
        
        [DispId(111)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetPDFMeasureUnit(short nType);
        /// <summary>
        /// HPos and VPos are outputs written by the control. GetScrollLocationEx returns the same
        /// values boxed in VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(112)]
        void GetScrollLocation(ref int HPos, ref int VPos);
        /// <summary>
        /// The window handle is carried as an int, and GetCurrentWnd returns the same int type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(113)]
        void SetCurrentWnd(int hWnd);
        
        /// <summary>
        /// SetUserPassword, SetUserPermission and SetOwnerPassword each return bool. A caller
        /// changing document security can check each step before going on.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetUserPassword([MarshalAs(UnmanagedType.BStr)] string lpszNewValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(115)]
        bool SetUserPermission(int dwPermission);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(116)]
        bool SetOwnerPassword([MarshalAs(UnmanagedType.BStr)] string lpszNewValue);
        
        [DispId(117)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ShowNavigationPanels(bool bShow);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(118)]
        int GetCurrentWnd();
        [DispId(119)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCtrlInstance();
        /// <summary>
        /// Both values are written by reference. pnShowMode corresponds to the BrowseMode passed to
        /// SetLayoutShowMode.
        /// </summary>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetLayoutShowMode(ref short pnShowMode, ref short pnFacingCount);
        
        [DispId(121)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetPanelStatus();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(122)]
        void UnLockActiveXEx([MarshalAs(UnmanagedType.BStr)] string strLicense);
        /// <summary>
        /// pBuffer and nBuflen are both by-reference ints, so the control can report back through
        /// either. The int result is separate from the buffer contents.
        /// </summary>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetPageTextW(int nPageIndex, ref int pBuffer, ref int nBuflen);
        [DispId(124)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ShowNavPanelByString([MarshalAs(UnmanagedType.BStr)] string lpszPanelName);
        
        /// <summary>
        /// Same as FindFirst, but the text is a VARIANT, so any value convertible to one can be
        /// passed. FindNext continues from it.
        /// </summary>
        [DispId(125)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool FindFirstEx([MarshalAs(UnmanagedType.Struct)] object search_string, bool bMatchCase, bool bMatchWholeWord);
        [DispId(126)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetModulePath([MarshalAs(UnmanagedType.BStr)] string lpFolderName);
        
        /// <summary>
        /// Returns a plain IDispatch object instead of a typed FindResult. Casting it to FindResult
        /// triggers QueryInterface, which throws InvalidCastException if the object lacks that
        /// interface.
        /// </summary>
        [DispId(127)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object FindFileFirstEx(
            [MarshalAs(UnmanagedType.BStr)] string file_path,
            [MarshalAs(UnmanagedType.BStr)] string Password,
            [MarshalAs(UnmanagedType.Struct)] object search_string,
            bool bMatchCase,
            bool bMatchWholeWord);
        
        [DispId(128)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool UploadCurFileToFTPEx([MarshalAs(UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Each output comes back boxed in a VARIANT, so the caller unboxes it to the type the
        /// control wrote. For example, it reads an int page index and float coordinates, as the
        /// non-Ex version types them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(129)]
        bool ConvertClientCoordToPageCoordEx(int nClientX, int nClientY,
                                             [MarshalAs(UnmanagedType.Struct)] ref object pnPageIndex,
                                             [MarshalAs(UnmanagedType.Struct)] ref object pPageX,
                                             [MarshalAs(UnmanagedType.Struct)] ref object pPageY);
        
        [DispId(130)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetScrollLocationEx([MarshalAs(UnmanagedType.Struct)] ref object HPos, [MarshalAs(UnmanagedType.Struct)] ref object VPos);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(131)]
        bool SetCrashLog([MarshalAs(UnmanagedType.BStr)] string FilePath);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(132)]
        PDFPrinter OpenMemFileForPrinter(int buffer, int size);
        
        /// <summary>
        /// pBuffer is by reference but nBuflen is passed by value, so the control cannot report a
        /// needed length through the length argument. The int result is the only size signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(133)]
        int GetSelectedTextEx(ref int pBuffer, int nBuflen);
        /// <summary>
        /// Returns an int that serves as lnBmp for SetWatermarkContent, GetWatermarkBmpWidth,
        /// GetWatermarkBmpHeight, CloneBMPSource and DeleteWatermarkBMP. clrTextColor uses the same
        /// OLE_COLOR byte order as AddWaterMark.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(134)]
        int CreateWatermarkBMP([MarshalAs(UnmanagedType.BStr)] string @string, short lfCharSet, [MarshalAs(UnmanagedType.BStr)] string lfFaceName,
                               short sFontSize, short sTextMode, short sAlpha,
                               [ComAliasName("stdole.OLE_COLOR")] [In] uint clrTextColor);
        /// <summary>
        /// lnBmp comes from CreateWatermarkBMP or CloneBMPSource. The center is given in floats
        /// while width and height are ints, so the placement is a center point plus a size, not
        /// edges.
        /// </summary>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetWatermarkContent(int lnBmp, float center_x, float center_y, int width, int height, short sAlpha, short Rotate, bool bUseDefaults);
        /// <summary>
        /// Returns a manager object for attachments, wrapped like other interface results.
        /// GetWatermarkMgr does the same for watermarks.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFAttachmentsMgr GetAttachmentsMgr();
        /// <summary>
        /// Takes the int handle from CreateWatermarkBMP or CloneBMPSource. The bool result reports
        /// whether the control accepted it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(137)]
        bool DeleteWatermarkBMP(int lnBmp);
        
        [DispId(138)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFWatermarkMgr GetWatermarkMgr();
        
        [DispId(139)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ShowWatermark(bool bShow);
        /// <summary>
        /// InsertDynWatermarkToAllPages and RemoveAllDynWatermarks take no arguments, so they act
        /// on whatever watermark content the control holds, across every page.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(140)]
        bool InsertDynWatermarkToAllPages();
        [DispId(141)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool RemoveAllDynWatermarks();
        /// <summary>
        /// GetViewerWidth and GetViewerHeight give the view size as ints, the unit
        /// ConvertPageCoordToClientCoord writes out.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(142)]
        int GetViewerWidth();
        
        [DispId(143)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetViewerHeight();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(144)]
        int GetWatermarkBmpWidth(int lnBmp);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(145)]
        int GetWatermarkBmpHeight(int lnBmp);
        
        /// <summary>
        /// Returns a new int handle built from lnBmp. That handle can be passed to the same
        /// watermark members, and to DeleteWatermarkBMP on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(146)]
        int CloneBMPSource(int lnBmp);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(147)]
        bool SetButtonStateOnBMPanel(int lnFlag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(148)]
        bool SetButtonStateOnFAPanel(int lnFlag);
        
        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX of ActiveX controls. This member is reached by that
        /// fixed id, not by a number in the control's own range.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }

}
