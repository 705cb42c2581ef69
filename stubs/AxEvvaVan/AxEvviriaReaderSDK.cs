// Plain stand-in for the ActiveX PDF viewer control's wrapper (AxEvvaVan.AxEvviriaReaderSDK). The
// control is a renderer that can't be had here, and Mono hosts no ActiveX, so this is a plain
// control: it renders no PDF. It reads the document's bytes, counts its pages, keeps the current
// page, zoom, rotation, tool and watermarks, hands the bytes back on save, and paints a plain
// indication of that state.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EvvaVan;

namespace AxEvvaVan
{
    /// <summary>
    /// Derives from Control, whereas wrappers made for an ActiveX control derive from AxHost, so no
    /// control is hosted here. OcxState below is a plain property that nothing in this class reads,
    /// while AxHost's own OcxState applies the control's saved state when the control is created.
    /// </summary>
    public class AxEvviriaReaderSDK : Control, ISupportInitialize
    {
        /// <summary>Tools that look at the document without changing it.</summary>
        private static readonly string[] ViewingTools = { "Hand Tool", "Find Text Tool", "ZoomIn Tool", "ZoomOut Tool", "Select Text Tool", "Snapshot Tool" };

        private byte[] _document;
        private int _curPage;
        private int _pageCount;
        private string _unlockedWith;
        private readonly Dictionary<int, Watermark> _bitmaps = new Dictionary<int, Watermark>();
        private Watermark _content;
        private Watermark[] _pageWatermarks = new Watermark[0];
        private readonly List<Watermark> _printed = new List<Watermark>();

        public AxEvviriaReaderSDK()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.White;
            CurrentTool = "Hand Tool";
            LayoutShowMode = BrowseMode.MODE_CONTINUOUS;
        }

        public event EventHandler OnPageChange;
        public event EventHandler OnDocumentChange;
        public event _DEvviriaReaderSDKEvents_OnCloseDocumentEventHandler OnCloseDocument;
        public event _DEvviriaReaderSDKEvents_OnShowSavePromptEventHandler OnShowSavePrompt;

        /// <summary>A watermark as it stands on a page: its text and colour.</summary>
        public class Watermark
        {
            public Watermark(string text, Color color)
            {
                Text = text;
                Color = color;
            }

            public string Text { get; private set; }
            public Color Color { get; private set; }
        }

        public AxHost.State OcxState { get; set; }
        public int PageCount { get { return _pageCount; } }
        public int CurPage { get { return _curPage; } }

        /// <summary>0 actual size, 1 fit page, 2 fit width.</summary>
        public int ZoomLevel
        {
            get { return _zoomLevel; }
            set { _zoomLevel = value; Invalidate(); }
        }

        /// <summary>Quarter turns clockwise, 0 to 3.</summary>
        public short Rotate
        {
            get { return _rotate; }
            set { _rotate = (short)(((value % 4) + 4) % 4); Invalidate(); }
        }

        public string CurrentTool
        {
            get { return _currentTool; }
            set { _currentTool = value; Invalidate(); }
        }

        public bool bDocumentModified { get; set; }
        public BrowseMode LayoutShowMode { get; private set; }
        public short FacingCount { get; private set; }
        public bool BookmarkShown { get; private set; }
        public bool ToolBarShown { get; private set; }
        public bool TitleBarShown { get; private set; }

        /// <summary>For each print asked for, the watermark that stood on the first page at that moment.</summary>
        public IList<Watermark> PrintedWatermarks { get { return _printed; } }

        /// <summary>The watermark on a page (0-based), or null.</summary>
        public Watermark GetPageWatermark(int page)
        {
            return page >= 0 && page < _pageWatermarks.Length ? _pageWatermarks[page] : null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Reads a PDF from a COM stream, from its start. False when the bytes are not a PDF.</summary>
        public bool OpenStream(object stream, string password)
        {
            byte[] content = ReadAll((IStream)stream);
            string text = Encoding.ASCII.GetString(content, 0, Math.Min(content.Length, 1024));
            if (text.IndexOf("%PDF-", StringComparison.Ordinal) < 0)
            {
                return false;
            }

            _document = content;
            _pageCount = Regex.Matches(Encoding.ASCII.GetString(content), @"/Type\s*/Page(?![A-Za-z])").Count;
            _curPage = 0;
            _rotate = 0;
            bDocumentModified = false;
            _pageWatermarks = new Watermark[_pageCount];
            Invalidate();
            return true;
        }

        public void CloseFile()
        {
            if (_document == null)
            {
                return;
            }
            if (bDocumentModified && OnShowSavePrompt != null)
            {
                OnShowSavePrompt(this, new _DEvviriaReaderSDKEvents_OnShowSavePromptEvent(true, 0));
            }
            if (OnCloseDocument != null)
            {
                OnCloseDocument(this, new _DEvviriaReaderSDKEvents_OnCloseDocumentEvent());
            }
            _document = null;
            _pageCount = _curPage = 0;
            _pageWatermarks = new Watermark[0];
            bDocumentModified = false;
            Invalidate();
        }

        public void GoToPage(int page)
        {
            int target = Math.Max(0, Math.Min(page, _pageCount - 1));
            if (_pageCount > 0 && target != _curPage)
            {
                _curPage = target;
                Invalidate();
                if (OnPageChange != null) OnPageChange(this, EventArgs.Empty);
            }
        }

        public void SetLayoutShowMode(BrowseMode mode, short facingCount)
        {
            LayoutShowMode = mode;
            FacingCount = facingCount;
            Invalidate();
        }

        public void ShowBookmark(bool show)
        {
            BookmarkShown = show;
        }

        public void ShowToolBar(bool show)
        {
            ToolBarShown = show;
        }

        public void ShowTitleBar(bool show)
        {
            TitleBarShown = show;
        }

        public bool SetButtonStateOnBMPanel(int flag)
        {
            return true;
        }

        public bool SetButtonStateOnFAPanel(int flag)
        {
            return true;
        }

        /// <summary>The stand-in has no text layer, so a search finds nothing.</summary>
        public bool FindNext(bool searchDown)
        {
            return false;
        }

        /// <summary>The stand-in has no licensing: the call is recorded and unlocks nothing.</summary>
        public void UnLockActiveX(string licenseId, string unlockCode)
        {
            _unlockedWith = licenseId;
        }

        /// <summary>There is no printer here: the request is recorded with the watermark then on the pages.</summary>
        public void PrintWithDialog()
        {
            _printed.Add(GetPageWatermark(0));
        }

        /// <summary>A new COM stream over a copy of the document, at its start.</summary>
        public object SaveToStream()
        {
            return _document == null ? null : new ByteStream(_document);
        }

        public int CreateWatermarkBMP(string text, short charSet, string faceName, short fontSize, short textMode, short alpha, uint color)
        {
            _bitmaps[++_lastBitmap] = new Watermark(text, ColorTranslator.FromOle((int)color));
            return _lastBitmap;
        }

        public bool SetWatermarkContent(int bitmap, float centerX, float centerY, int width, int height, short alpha, short rotate, bool useDefaults)
        {
            return _bitmaps.TryGetValue(bitmap, out _content);
        }

        public bool DeleteWatermarkBMP(int bitmap)
        {
            return _bitmaps.Remove(bitmap);
        }

        public bool ShowWatermark(bool show)
        {
            Invalidate();
            return true;
        }

        public bool InsertDynWatermarkToAllPages()
        {
            if (_content == null)
            {
                return false;
            }
            for (int i = 0; i < _pageWatermarks.Length; i++)
            {
                _pageWatermarks[i] = _content;
            }
            Invalidate();
            return true;
        }

        public bool RemoveAllDynWatermarks()
        {
            _pageWatermarks = new Watermark[_pageCount];
            Invalidate();
            return true;
        }

        /// <summary>A click on the page with an annotation tool changes the document.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Focus();
            if (_document != null && Array.IndexOf(ViewingTools, CurrentTool) < 0)
            {
                bDocumentModified = true;
                if (OnDocumentChange != null) OnDocumentChange(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string[] zooms = { "actual size", "fit page", "fit width" };
            StringBuilder state = new StringBuilder();
            if (_document == null)
            {
                state.AppendLine("No document");
            }
            else
            {
                state.AppendFormat("Document loaded ({0} bytes)\n", _document.Length);
                state.AppendFormat("Page {0} of {1}\n", _curPage + 1, _pageCount);
                state.AppendFormat("Zoom: {0}\n", ZoomLevel >= 0 && ZoomLevel < zooms.Length ? zooms[ZoomLevel] : ZoomLevel.ToString());
                state.AppendFormat("Rotation: {0} degrees\n", Rotate * 90);
                state.AppendFormat("Tool: {0}\n", CurrentTool);
            }
            Watermark mark = GetPageWatermark(_curPage);
            using (Font font = new Font(FontFamily.GenericSansSerif, 12F))
            {
                e.Graphics.DrawString(state.ToString(), font, Brushes.Black, 10, 10);
                if (mark != null)
                {
                    using (Brush brush = new SolidBrush(mark.Color))
                    {
                        e.Graphics.DrawString("Watermark: " + mark.Text, font, brush, 10, 140);
                    }
                }
            }
        }

        private static byte[] ReadAll(IStream stream)
        {
            stream.Seek(0, 0, IntPtr.Zero);
            MemoryStream content = new MemoryStream();
            byte[] buffer = new byte[81920];
            IntPtr read = Marshal.AllocHGlobal(sizeof(int));
            try
            {
                while (true)
                {
                    stream.Read(buffer, buffer.Length, read);
                    int count = Marshal.ReadInt32(read);
                    if (count <= 0)
                    {
                        return content.ToArray();
                    }
                    content.Write(buffer, 0, count);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(read);
            }
        }

        private int _zoomLevel = 1;
        private short _rotate;
        private string _currentTool;
        private int _lastBitmap;
    }
}
