using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

using Intel.Security.Erm.Common;
using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.Policy;
using Intel.Security.Erm.Common.Client.UI.Forms.Protection;
using Intel.Security.Erm.Common.Client.UI.Forms.Permissions;
using Intel.Security.Erm.Client.ErmPDFViewer.Forms;
using EvvaVan;
using Intel.Security.Erm.Client.ErmPDFViewer.Properties;
using Intel.Security.Erm.Common.IO;


namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// Main viewer window; all document work goes through axEvviriaReaderSDK1, and all permission
    /// decisions go through the ErmHelper property.
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Format string whose {0} receives the exception message when an
        /// ApplicationContextIdentity cannot be built for the current user.
        /// </summary>
        private const string ERR_UNABLE_TO_ESTABLISH_ID = "The identity of the user could not be established. Possibly this computer is incorrectly configured or is unable to connect to the policy server.\nReported error: {0}";
        /// <summary>
        /// Shown in place of the raw COM error when a COMException carries code 0x80041810, during
        /// template assignment or identity acquisition.
        /// </summary>
        private const string ERR_NONETWORK = "This service is temporarily unavailable. Ensure that you have connectivity to this server. This error could be caused because you are working offline, your proxy settings are preventing your connection, or you are experiencing intermittent network issues.";
        /// <summary>
        /// Toggled by the Ellipse tool button; Load passes it to both ShowToolBar and ShowTitleBar,
        /// and its default of false hides the control's own toolbar and title bar at start.
        /// </summary>
        private bool m_ShowToolBar;
        /// <summary>
        /// Path handed to the public constructor; FormMain_Shown opens it once the window is
        /// visible, and a null or empty value opens nothing.
        /// </summary>
        private string m_LoadFileOnOpen;
        /// <summary>
        /// Template list fetched on the first opening of the Protect Document menu; each entry gets
        /// a menu item named after its first policy identity, and that name is the key
        /// menuTPolicy_Click matches on.
        /// </summary>
        private EnterpriseXrMLPolicy[] m_PTemplates;
        /// <summary>
        /// Template picked from the Protect Document menu; SaveFile reads its XrML when protecting
        /// with an official template that has no content license, and removing protection sets it
        /// back to null.
        /// </summary>
        private EnterpriseXrMLPolicy m_currPTemplate;
        /// <summary>
        /// Backing field for the ErmHelper property, which creates a helper if the constructor
        /// received null.
        /// </summary>
        private ERMHelper m_ErmHelper;
        /// <summary>
        /// Rotation step from 0 to 3 passed to the control's Rotate property; the rotate handlers
        /// wrap it at both ends and InitializeDocumentView resets it to 0 for each document.
        /// </summary>
        private short m_nRotation;
        /// <summary>
        /// Path of the displayed document; Save writes back to it. It is null after a failed
        /// OpenStream and set to an empty string when a permission request clears the caption.
        /// </summary>
        private string m_currentFilename;
        /// <summary>
        /// Set whenever protection is assigned, changed or removed; together with m_DocChanged it
        /// enables Save on protected documents and triggers the save prompt. Saving or prompting
        /// clears it.
        /// </summary>
        private bool m_PolicyChanged;
        /// <summary>
        /// Set from the control's document-change event only when the user may edit; saving,
        /// prompting or opening a new document clears it.
        /// </summary>
        private bool m_DocChanged;
        /// <summary>
        /// True when the current file path lies under the user's Internet cache folder. It disables
        /// Save, editing, selection and protection changes and adds "(READ ONLY)" to the caption;
        /// Save As is not gated by it.
        /// </summary>
        private bool m_OpenedFromTempInternetCache;
        /// <summary>
        /// Backing field for WMHelper, created on first use.
        /// </summary>
        private WatermarkHelper m_WatermarkHelper;
        /// <summary>
        /// Number of outstanding requests to disable Print Screen, so that re-enabling can undo
        /// each one.
        /// </summary>
        private int mDisablePrintScreenCount;
        /// <summary>
        /// Bookmark pane state, flipped by the Bookmarks menu item and reset to hidden for every
        /// newly opened document.
        /// </summary>
        private bool m_bShowBookmarks;

        public delegate void SetDocumentModifiedPropertyDelegate(bool _IsModified);
        /// <summary>
        /// Used by SetTemplateToolStripVisibility to invoke SetTemplateToolStripVisible.
        /// </summary>
        public delegate void SetTemplateToolStripVisibleDelegate(bool _IsVisible);

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base form
        /// release its controls, including the reader control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the menu strip, toolbars and panels and wires their handlers. pnlBodyFull fills
        /// the area below the menu; inside it pnlBodyMenus is docked at the top with the main
        /// toolbar and the template-policy strip, hidden at start, and pnlBodyEvviriaCtrl fills the
        /// rest with the reader control. label1 sits in the same panel beneath the docked control
        /// and becomes visible whenever SaveFile or PrintDocument hide the control. Many items
        /// start invisible or disabled, and RefreshMenuItems sets most enable states later.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemPDFDocSecurity = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuConfigure = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetLauncher = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBookmarks = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSinglePage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemContinuesPage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemZoomActualSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomFitPage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomFitWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRotatePages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCommenting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemApproved = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCompleted = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConfidential = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDraft = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFinal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemForComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemForPublicRelease = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInformationOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNotApproved = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNotForPublicRelease = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPreliminaryResults = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVoid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemDynamicApproved = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDynamicConfidential = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDynamicReceived = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDynamicReviewed = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDynamicRevised = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemPageNavigation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPageFirst = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPagePrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPageNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPageLast = new System.Windows.Forms.ToolStripMenuItem();
            this.addObjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addImageObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restrictPermissionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unrestrictedAccessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restrictedAccessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.manageCredentialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eRMPDFViewerHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBodyFull = new System.Windows.Forms.Panel();
            this.pnlBodyEvviriaCtrl = new System.Windows.Forms.Panel();
            this.axEvviriaReaderSDK1 = new AxEvvaVan.AxEvviriaReaderSDK();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBodyMenus = new System.Windows.Forms.Panel();
            this.toolStripTemplatePolicy = new System.Windows.Forms.ToolStrip();
            this.toolStripTemplateName = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTemplateDescription = new System.Windows.Forms.ToolStripLabel();
            this.toolStripBtnTemplateManage = new System.Windows.Forms.ToolStripButton();
            this.toolStripTemplateExpires = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTopFirst = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRotateLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRotateRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonZoomActualSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomFitPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomFitWidth = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonToolNone = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonToolSelectText = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolSubSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolSelectGraphic = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonToolText = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHighlight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTextStrikeOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolTextAnnotation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolPen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolEllipse = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolAttachAnnotation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToolLink = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.pnlBodyFull.SuspendLayout();
            this.pnlBodyEvviriaCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axEvviriaReaderSDK1)).BeginInit();
            this.pnlBodyMenus.SuspendLayout();
            this.toolStripTemplatePolicy.SuspendLayout();
            this.toolStripTopFirst.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemEdit,
            this.toolStripMenuItemView,
            this.toolStripMenuItemDocument,
            this.addObjectsToolStripMenuItem,
            this.restrictPermissionToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(928, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNew,
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemSave,
            this.toolStripMenuItemSaveAs,
            this.toolStripSeparator16,
            this.toolStripMenuItemPDFDocSecurity,
            this.toolStripSeparator1,
            this.toolStripMenuItemPrint,
            this.toolStripSeparator19,
            this.toolStripMenuConfigure,
            this.toolStripMenuItemResetLauncher,
            this.toolStripSeparator2,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(35, 20);
            this.toolStripMenuItemFile.Text = "File";
            this.toolStripMenuItemFile.ToolTipText = "File";
            this.toolStripMenuItemFile.Click += new System.EventHandler(this.toolStripMenuItemFile_Click);
            // 
            // toolStripMenuItemNew
            // 
            this.toolStripMenuItemNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemNew.Name = "toolStripMenuItemNew";
            this.toolStripMenuItemNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.toolStripMenuItemNew.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemNew.Text = "New";
            this.toolStripMenuItemNew.ToolTipText = "New";
            this.toolStripMenuItemNew.Visible = false;
            this.toolStripMenuItemNew.Click += new System.EventHandler(this.toolStripMenuItemNew_Click);
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemOpen.Text = "Open";
            this.toolStripMenuItemOpen.ToolTipText = "Open";
            this.toolStripMenuItemOpen.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.toolStripMenuItemSave.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemSave.Text = "Save";
            this.toolStripMenuItemSave.ToolTipText = "Save";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.toolStripMenuItemSave_Click);
            // 
            // toolStripMenuItemSaveAs
            // 
            this.toolStripMenuItemSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
            this.toolStripMenuItemSaveAs.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemSaveAs.Text = "Save As";
            this.toolStripMenuItemSaveAs.ToolTipText = "Save As";
            this.toolStripMenuItemSaveAs.Click += new System.EventHandler(this.toolStripMenuItemSaveAs_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(219, 6);
            this.toolStripSeparator16.Visible = false;
            // 
            // toolStripMenuItemPDFDocSecurity
            // 
            this.toolStripMenuItemPDFDocSecurity.Name = "toolStripMenuItemPDFDocSecurity";
            this.toolStripMenuItemPDFDocSecurity.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemPDFDocSecurity.Text = "Document Security";
            this.toolStripMenuItemPDFDocSecurity.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(219, 6);
            // 
            // toolStripMenuItemPrint
            // 
            this.toolStripMenuItemPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemPrint.Name = "toolStripMenuItemPrint";
            this.toolStripMenuItemPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.toolStripMenuItemPrint.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemPrint.Text = "Print";
            this.toolStripMenuItemPrint.ToolTipText = "Print";
            this.toolStripMenuItemPrint.Click += new System.EventHandler(this.toolStripMenuItemPrint_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(219, 6);
            // 
            // toolStripMenuConfigure
            // 
            this.toolStripMenuConfigure.Name = "toolStripMenuConfigure";
            this.toolStripMenuConfigure.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuConfigure.Text = "Configure...";
            this.toolStripMenuConfigure.Click += new System.EventHandler(this.toolStripMenuConfigure_Click);
            // 
            // toolStripMenuItemResetLauncher
            // 
            this.toolStripMenuItemResetLauncher.Name = "toolStripMenuItemResetLauncher";
            this.toolStripMenuItemResetLauncher.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemResetLauncher.Text = "Reset Alternate Viewer Setting";
            this.toolStripMenuItemResetLauncher.Click += new System.EventHandler(this.toolStripMenuItemResetLauncher_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(219, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(222, 22);
            this.toolStripMenuItemExit.Text = "Exit";
            this.toolStripMenuItemExit.ToolTipText = "Exit";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCut,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemPaste,
            this.toolStripSeparator6,
            this.toolStripMenuItemUndo,
            this.toolStripMenuItemRedo,
            this.toolStripSeparator7,
            this.toolStripMenuItemFind,
            this.toolStripMenuItemFindNext});
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItemEdit.Text = "Edit";
            this.toolStripMenuItemEdit.ToolTipText = "Edit";
            // 
            // toolStripMenuItemCut
            // 
            this.toolStripMenuItemCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            this.toolStripMenuItemCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.toolStripMenuItemCut.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemCut.Text = "Cut";
            this.toolStripMenuItemCut.ToolTipText = "Cut";
            this.toolStripMenuItemCut.Visible = false;
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemCopy.Text = "Copy";
            this.toolStripMenuItemCopy.ToolTipText = "Copy";
            this.toolStripMenuItemCopy.Visible = false;
            // 
            // toolStripMenuItemPaste
            // 
            this.toolStripMenuItemPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
            this.toolStripMenuItemPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.toolStripMenuItemPaste.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemPaste.Text = "Paste";
            this.toolStripMenuItemPaste.ToolTipText = "Paste";
            this.toolStripMenuItemPaste.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(164, 6);
            this.toolStripSeparator6.Visible = false;
            // 
            // toolStripMenuItemUndo
            // 
            this.toolStripMenuItemUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemUndo.Name = "toolStripMenuItemUndo";
            this.toolStripMenuItemUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.toolStripMenuItemUndo.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemUndo.Text = "Undo";
            this.toolStripMenuItemUndo.ToolTipText = "Undo";
            this.toolStripMenuItemUndo.Visible = false;
            // 
            // toolStripMenuItemRedo
            // 
            this.toolStripMenuItemRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemRedo.Name = "toolStripMenuItemRedo";
            this.toolStripMenuItemRedo.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.Z)));
            this.toolStripMenuItemRedo.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemRedo.Text = "Redo";
            this.toolStripMenuItemRedo.ToolTipText = "Redo";
            this.toolStripMenuItemRedo.Visible = false;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(164, 6);
            this.toolStripSeparator7.Visible = false;
            // 
            // toolStripMenuItemFind
            // 
            this.toolStripMenuItemFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemFind.Name = "toolStripMenuItemFind";
            this.toolStripMenuItemFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.toolStripMenuItemFind.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemFind.Text = "Find";
            this.toolStripMenuItemFind.ToolTipText = "Find";
            this.toolStripMenuItemFind.Click += new System.EventHandler(this.toolStripMenuItemFind_Click);
            // 
            // toolStripMenuItemFindNext
            // 
            this.toolStripMenuItemFindNext.Name = "toolStripMenuItemFindNext";
            this.toolStripMenuItemFindNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.toolStripMenuItemFindNext.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemFindNext.Text = "Find Next";
            this.toolStripMenuItemFindNext.ToolTipText = "Find Next";
            this.toolStripMenuItemFindNext.Visible = false;
            this.toolStripMenuItemFindNext.Click += new System.EventHandler(this.toolStripMenuItemFindNext_Click);
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemBookmarks,
            this.toolStripSeparator12,
            this.toolStripMenuItemSinglePage,
            this.toolStripMenuItemContinuesPage,
            this.toolStripSeparator9,
            this.toolStripMenuItemZoomIn,
            this.toolStripMenuItemZoomOut,
            this.toolStripSeparator5,
            this.toolStripMenuItemZoomActualSize,
            this.toolStripMenuItemZoomFitPage,
            this.toolStripMenuItemZoomFitWidth});
            this.toolStripMenuItemView.Name = "toolStripMenuItemView";
            this.toolStripMenuItemView.Size = new System.Drawing.Size(41, 20);
            this.toolStripMenuItemView.Text = "View";
            this.toolStripMenuItemView.ToolTipText = "View";
            // 
            // toolStripMenuItemBookmarks
            // 
            this.toolStripMenuItemBookmarks.Name = "toolStripMenuItemBookmarks";
            this.toolStripMenuItemBookmarks.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemBookmarks.Text = "Bookmarks";
            this.toolStripMenuItemBookmarks.ToolTipText = "Bookmarks";
            this.toolStripMenuItemBookmarks.Click += new System.EventHandler(this.toolStripMenuItemBookmarks_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(152, 6);
            // 
            // toolStripMenuItemSinglePage
            // 
            this.toolStripMenuItemSinglePage.Name = "toolStripMenuItemSinglePage";
            this.toolStripMenuItemSinglePage.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemSinglePage.Text = "Single Page";
            this.toolStripMenuItemSinglePage.ToolTipText = "Single Page";
            this.toolStripMenuItemSinglePage.Click += new System.EventHandler(this.toolStripMenuItemSinglePage_Click);
            // 
            // toolStripMenuItemContinuesPage
            // 
            this.toolStripMenuItemContinuesPage.Name = "toolStripMenuItemContinuesPage";
            this.toolStripMenuItemContinuesPage.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemContinuesPage.Text = "Continues Page";
            this.toolStripMenuItemContinuesPage.ToolTipText = "Continues Page";
            this.toolStripMenuItemContinuesPage.Click += new System.EventHandler(this.toolStripMenuItemContinuesPage_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(152, 6);
            // 
            // toolStripMenuItemZoomIn
            // 
            this.toolStripMenuItemZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemZoomIn.Name = "toolStripMenuItemZoomIn";
            this.toolStripMenuItemZoomIn.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemZoomIn.Text = "Zoom In";
            this.toolStripMenuItemZoomIn.ToolTipText = "Zoom In";
            this.toolStripMenuItemZoomIn.Click += new System.EventHandler(this.toolStripMenuItemZoomIn_Click);
            // 
            // toolStripMenuItemZoomOut
            // 
            this.toolStripMenuItemZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemZoomOut.Name = "toolStripMenuItemZoomOut";
            this.toolStripMenuItemZoomOut.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemZoomOut.Text = "Zoom Out";
            this.toolStripMenuItemZoomOut.ToolTipText = "Zoom Out";
            this.toolStripMenuItemZoomOut.Click += new System.EventHandler(this.toolStripMenuItemZoomOut_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(152, 6);
            // 
            // toolStripMenuItemZoomActualSize
            // 
            this.toolStripMenuItemZoomActualSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemZoomActualSize.Name = "toolStripMenuItemZoomActualSize";
            this.toolStripMenuItemZoomActualSize.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemZoomActualSize.Text = "Zoom Actual Size";
            this.toolStripMenuItemZoomActualSize.ToolTipText = "Zoom Actual Size";
            this.toolStripMenuItemZoomActualSize.Click += new System.EventHandler(this.toolStripMenuItemZoomActualSize_Click);
            // 
            // toolStripMenuItemZoomFitPage
            // 
            this.toolStripMenuItemZoomFitPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemZoomFitPage.Name = "toolStripMenuItemZoomFitPage";
            this.toolStripMenuItemZoomFitPage.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemZoomFitPage.Text = "Zoom Fit Page";
            this.toolStripMenuItemZoomFitPage.ToolTipText = "Zoom Fit Page";
            this.toolStripMenuItemZoomFitPage.Click += new System.EventHandler(this.toolStripMenuItemZoomFitPage_Click);
            // 
            // toolStripMenuItemZoomFitWidth
            // 
            this.toolStripMenuItemZoomFitWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemZoomFitWidth.Name = "toolStripMenuItemZoomFitWidth";
            this.toolStripMenuItemZoomFitWidth.Size = new System.Drawing.Size(155, 22);
            this.toolStripMenuItemZoomFitWidth.Text = "Zoom Fit Width";
            this.toolStripMenuItemZoomFitWidth.ToolTipText = "Zoom Fit Width";
            this.toolStripMenuItemZoomFitWidth.Click += new System.EventHandler(this.toolStripMenuItemZoomFitWidth_Click);
            // 
            // toolStripMenuItemDocument
            // 
            this.toolStripMenuItemDocument.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRotatePages,
            this.toolStripSeparator11,
            this.toolStripMenuItemCommenting,
            this.toolStripSeparator13,
            this.toolStripMenuItemPageNavigation});
            this.toolStripMenuItemDocument.Name = "toolStripMenuItemDocument";
            this.toolStripMenuItemDocument.Size = new System.Drawing.Size(67, 20);
            this.toolStripMenuItemDocument.Text = "Document";
            this.toolStripMenuItemDocument.ToolTipText = "Document";
            // 
            // toolStripMenuItemRotatePages
            // 
            this.toolStripMenuItemRotatePages.Name = "toolStripMenuItemRotatePages";
            this.toolStripMenuItemRotatePages.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemRotatePages.Text = "Rotate Right";
            this.toolStripMenuItemRotatePages.ToolTipText = "Rotate 90 Degrees Clockwise";
            this.toolStripMenuItemRotatePages.Click += new System.EventHandler(this.toolStripMenuItemRotatePages_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(149, 6);
            this.toolStripSeparator11.Visible = false;
            // 
            // toolStripMenuItemCommenting
            // 
            this.toolStripMenuItemCommenting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemApproved,
            this.toolStripMenuItemCompleted,
            this.toolStripMenuItemConfidential,
            this.toolStripMenuItemDraft,
            this.toolStripMenuItemFinal,
            this.toolStripMenuItemForComment,
            this.toolStripMenuItemForPublicRelease,
            this.toolStripMenuItemInformationOnly,
            this.toolStripMenuItemNotApproved,
            this.toolStripMenuItemNotForPublicRelease,
            this.toolStripMenuItemPreliminaryResults,
            this.toolStripMenuItemVoid,
            this.toolStripSeparator14,
            this.toolStripMenuItemDynamicApproved,
            this.toolStripMenuItemDynamicConfidential,
            this.toolStripMenuItemDynamicReceived,
            this.toolStripMenuItemDynamicReviewed,
            this.toolStripMenuItemDynamicRevised,
            this.toolStripSeparator15,
            this.toolStripMenuItemCustom});
            this.toolStripMenuItemCommenting.Name = "toolStripMenuItemCommenting";
            this.toolStripMenuItemCommenting.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCommenting.Text = "Commenting";
            this.toolStripMenuItemCommenting.ToolTipText = "Commenting";
            this.toolStripMenuItemCommenting.Visible = false;
            // 
            // toolStripMenuItemApproved
            // 
            this.toolStripMenuItemApproved.Name = "toolStripMenuItemApproved";
            this.toolStripMenuItemApproved.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemApproved.Text = "Approved";
            this.toolStripMenuItemApproved.ToolTipText = "Approved";
            // 
            // toolStripMenuItemCompleted
            // 
            this.toolStripMenuItemCompleted.Name = "toolStripMenuItemCompleted";
            this.toolStripMenuItemCompleted.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemCompleted.Text = "Completed";
            this.toolStripMenuItemCompleted.ToolTipText = "Completed";
            // 
            // toolStripMenuItemConfidential
            // 
            this.toolStripMenuItemConfidential.Name = "toolStripMenuItemConfidential";
            this.toolStripMenuItemConfidential.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemConfidential.Text = "Confidential";
            this.toolStripMenuItemConfidential.ToolTipText = "Confidential";
            // 
            // toolStripMenuItemDraft
            // 
            this.toolStripMenuItemDraft.Name = "toolStripMenuItemDraft";
            this.toolStripMenuItemDraft.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemDraft.Text = "Draft";
            this.toolStripMenuItemDraft.ToolTipText = "Draft";
            // 
            // toolStripMenuItemFinal
            // 
            this.toolStripMenuItemFinal.Name = "toolStripMenuItemFinal";
            this.toolStripMenuItemFinal.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemFinal.Text = "Final";
            this.toolStripMenuItemFinal.ToolTipText = "Final";
            // 
            // toolStripMenuItemForComment
            // 
            this.toolStripMenuItemForComment.Name = "toolStripMenuItemForComment";
            this.toolStripMenuItemForComment.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemForComment.Text = "For Comment";
            this.toolStripMenuItemForComment.ToolTipText = "For Comment";
            // 
            // toolStripMenuItemForPublicRelease
            // 
            this.toolStripMenuItemForPublicRelease.Name = "toolStripMenuItemForPublicRelease";
            this.toolStripMenuItemForPublicRelease.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemForPublicRelease.Text = "For Public Release";
            this.toolStripMenuItemForPublicRelease.ToolTipText = "For Public Release";
            // 
            // toolStripMenuItemInformationOnly
            // 
            this.toolStripMenuItemInformationOnly.Name = "toolStripMenuItemInformationOnly";
            this.toolStripMenuItemInformationOnly.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemInformationOnly.Text = "Information Only";
            this.toolStripMenuItemInformationOnly.ToolTipText = "Information Only";
            // 
            // toolStripMenuItemNotApproved
            // 
            this.toolStripMenuItemNotApproved.Name = "toolStripMenuItemNotApproved";
            this.toolStripMenuItemNotApproved.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemNotApproved.Text = "Not Approved";
            this.toolStripMenuItemNotApproved.ToolTipText = "Not Approved";
            // 
            // toolStripMenuItemNotForPublicRelease
            // 
            this.toolStripMenuItemNotForPublicRelease.Name = "toolStripMenuItemNotForPublicRelease";
            this.toolStripMenuItemNotForPublicRelease.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemNotForPublicRelease.Text = "Not For Public Release";
            this.toolStripMenuItemNotForPublicRelease.ToolTipText = "Not For Public Release";
            // 
            // toolStripMenuItemPreliminaryResults
            // 
            this.toolStripMenuItemPreliminaryResults.Name = "toolStripMenuItemPreliminaryResults";
            this.toolStripMenuItemPreliminaryResults.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemPreliminaryResults.Text = "Preliminary Results";
            this.toolStripMenuItemPreliminaryResults.ToolTipText = "Preliminary Results";
            // 
            // toolStripMenuItemVoid
            // 
            this.toolStripMenuItemVoid.Name = "toolStripMenuItemVoid";
            this.toolStripMenuItemVoid.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemVoid.Text = "Void";
            this.toolStripMenuItemVoid.ToolTipText = "Void";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(184, 6);
            // 
            // toolStripMenuItemDynamicApproved
            // 
            this.toolStripMenuItemDynamicApproved.Name = "toolStripMenuItemDynamicApproved";
            this.toolStripMenuItemDynamicApproved.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemDynamicApproved.Text = "Approved By {0} at {1}";
            this.toolStripMenuItemDynamicApproved.ToolTipText = "Approved By {0} at {1}";
            // 
            // toolStripMenuItemDynamicConfidential
            // 
            this.toolStripMenuItemDynamicConfidential.Name = "toolStripMenuItemDynamicConfidential";
            this.toolStripMenuItemDynamicConfidential.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemDynamicConfidential.Text = "Confidential By {0}";
            this.toolStripMenuItemDynamicConfidential.ToolTipText = "Confidential By {0}";
            // 
            // toolStripMenuItemDynamicReceived
            // 
            this.toolStripMenuItemDynamicReceived.Name = "toolStripMenuItemDynamicReceived";
            this.toolStripMenuItemDynamicReceived.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemDynamicReceived.Text = "Received By {0} at {1}";
            this.toolStripMenuItemDynamicReceived.ToolTipText = "Received By {0} at {1}";
            // 
            // toolStripMenuItemDynamicReviewed
            // 
            this.toolStripMenuItemDynamicReviewed.Name = "toolStripMenuItemDynamicReviewed";
            this.toolStripMenuItemDynamicReviewed.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemDynamicReviewed.Text = "Reviewed By {0} at {1}";
            this.toolStripMenuItemDynamicReviewed.ToolTipText = "Reviewed By {0} at {1}";
            // 
            // toolStripMenuItemDynamicRevised
            // 
            this.toolStripMenuItemDynamicRevised.Name = "toolStripMenuItemDynamicRevised";
            this.toolStripMenuItemDynamicRevised.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemDynamicRevised.Text = "Revised By {0}";
            this.toolStripMenuItemDynamicRevised.ToolTipText = "Revised By {0}";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(184, 6);
            // 
            // toolStripMenuItemCustom
            // 
            this.toolStripMenuItemCustom.Name = "toolStripMenuItemCustom";
            this.toolStripMenuItemCustom.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemCustom.Text = "Custom (user defined)";
            this.toolStripMenuItemCustom.ToolTipText = "Custom (user defined)";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripMenuItemPageNavigation
            // 
            this.toolStripMenuItemPageNavigation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemPageFirst,
            this.toolStripMenuItemPagePrevious,
            this.toolStripMenuItemPageNext,
            this.toolStripMenuItemPageLast});
            this.toolStripMenuItemPageNavigation.Name = "toolStripMenuItemPageNavigation";
            this.toolStripMenuItemPageNavigation.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemPageNavigation.Text = "Page Navigation";
            this.toolStripMenuItemPageNavigation.ToolTipText = "Page Navigation";
            // 
            // toolStripMenuItemPageFirst
            // 
            this.toolStripMenuItemPageFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemPageFirst.Name = "toolStripMenuItemPageFirst";
            this.toolStripMenuItemPageFirst.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItemPageFirst.Text = "First Page";
            this.toolStripMenuItemPageFirst.ToolTipText = "First Page";
            this.toolStripMenuItemPageFirst.Click += new System.EventHandler(this.toolStripMenuItemPageFirst_Click);
            // 
            // toolStripMenuItemPagePrevious
            // 
            this.toolStripMenuItemPagePrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemPagePrevious.Name = "toolStripMenuItemPagePrevious";
            this.toolStripMenuItemPagePrevious.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItemPagePrevious.Text = "Previous Page";
            this.toolStripMenuItemPagePrevious.ToolTipText = "Previous Page";
            this.toolStripMenuItemPagePrevious.Click += new System.EventHandler(this.toolStripMenuItemPagePrevious_Click);
            // 
            // toolStripMenuItemPageNext
            // 
            this.toolStripMenuItemPageNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemPageNext.Name = "toolStripMenuItemPageNext";
            this.toolStripMenuItemPageNext.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItemPageNext.Text = "Next Page";
            this.toolStripMenuItemPageNext.ToolTipText = "Next Page";
            this.toolStripMenuItemPageNext.Click += new System.EventHandler(this.toolStripMenuItemPageNext_Click);
            // 
            // toolStripMenuItemPageLast
            // 
            this.toolStripMenuItemPageLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemPageLast.Name = "toolStripMenuItemPageLast";
            this.toolStripMenuItemPageLast.Size = new System.Drawing.Size(142, 22);
            this.toolStripMenuItemPageLast.Text = "Last Page";
            this.toolStripMenuItemPageLast.ToolTipText = "Last Page";
            this.toolStripMenuItemPageLast.Click += new System.EventHandler(this.toolStripMenuItemPageLast_Click);
            // 
            // addObjectsToolStripMenuItem
            // 
            this.addObjectsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addImageObjectToolStripMenuItem});
            this.addObjectsToolStripMenuItem.Name = "addObjectsToolStripMenuItem";
            this.addObjectsToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.addObjectsToolStripMenuItem.Text = "Add Objects";
            this.addObjectsToolStripMenuItem.Visible = false;
            // 
            // addImageObjectToolStripMenuItem
            // 
            this.addImageObjectToolStripMenuItem.Name = "addImageObjectToolStripMenuItem";
            this.addImageObjectToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.addImageObjectToolStripMenuItem.Text = "AddImageObject";
            this.addImageObjectToolStripMenuItem.Click += new System.EventHandler(this.addImageObjectToolStripMenuItem_Click);
            // 
            // restrictPermissionToolStripMenuItem
            // 
            this.restrictPermissionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unrestrictedAccessToolStripMenuItem,
            this.restrictedAccessToolStripMenuItem,
            this.toolStripSeparator17,
            this.toolStripSeparator18,
            this.manageCredentialsToolStripMenuItem});
            this.restrictPermissionToolStripMenuItem.Name = "restrictPermissionToolStripMenuItem";
            this.restrictPermissionToolStripMenuItem.Size = new System.Drawing.Size(105, 20);
            this.restrictPermissionToolStripMenuItem.Text = "Protect Document";
            this.restrictPermissionToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.restrictPermissionToolStripMenuItem.Click += new System.EventHandler(this.restrictPermissionToolStripMenuItem_Click);
            // 
            // unrestrictedAccessToolStripMenuItem
            // 
            this.unrestrictedAccessToolStripMenuItem.Name = "unrestrictedAccessToolStripMenuItem";
            this.unrestrictedAccessToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.unrestrictedAccessToolStripMenuItem.Text = "Unrestricted Access";
            this.unrestrictedAccessToolStripMenuItem.Click += new System.EventHandler(this.unrestrictedAccessToolStripMenuItem_Click);
            // 
            // restrictedAccessToolStripMenuItem
            // 
            this.restrictedAccessToolStripMenuItem.Name = "restrictedAccessToolStripMenuItem";
            this.restrictedAccessToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.restrictedAccessToolStripMenuItem.Text = "Restricted Access";
            this.restrictedAccessToolStripMenuItem.Click += new System.EventHandler(this.restrictedAccessToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(166, 6);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(166, 6);
            // 
            // manageCredentialsToolStripMenuItem
            // 
            this.manageCredentialsToolStripMenuItem.Name = "manageCredentialsToolStripMenuItem";
            this.manageCredentialsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.manageCredentialsToolStripMenuItem.Text = "Manage Credentials";
            this.manageCredentialsToolStripMenuItem.Click += new System.EventHandler(this.manageCredentialsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eRMPDFViewerHelpToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // eRMPDFViewerHelpToolStripMenuItem
            // 
            this.eRMPDFViewerHelpToolStripMenuItem.Enabled = false;
            this.eRMPDFViewerHelpToolStripMenuItem.Name = "eRMPDFViewerHelpToolStripMenuItem";
            this.eRMPDFViewerHelpToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.eRMPDFViewerHelpToolStripMenuItem.Text = "ERM PDF Viewer Help";
            this.eRMPDFViewerHelpToolStripMenuItem.Click += new System.EventHandler(this.eRMPDFViewerHelpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.aboutToolStripMenuItem1.Text = "About...";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // pnlBodyFull
            // 
            this.pnlBodyFull.Controls.Add(this.pnlBodyEvviriaCtrl);
            this.pnlBodyFull.Controls.Add(this.pnlBodyMenus);
            this.pnlBodyFull.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyFull.Location = new System.Drawing.Point(0, 24);
            this.pnlBodyFull.Name = "pnlBodyFull";
            this.pnlBodyFull.Size = new System.Drawing.Size(928, 581);
            this.pnlBodyFull.TabIndex = 3;
            // 
            // pnlBodyEvviriaCtrl
            // 
            this.pnlBodyEvviriaCtrl.Controls.Add(this.axEvviriaReaderSDK1);
            this.pnlBodyEvviriaCtrl.Controls.Add(this.label1);
            this.pnlBodyEvviriaCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBodyEvviriaCtrl.Location = new System.Drawing.Point(0, 51);
            this.pnlBodyEvviriaCtrl.Name = "pnlBodyEvviriaCtrl";
            this.pnlBodyEvviriaCtrl.Size = new System.Drawing.Size(928, 530);
            this.pnlBodyEvviriaCtrl.TabIndex = 1;
            // 
            // axEvviriaReaderSDK1
            // 
            this.axEvviriaReaderSDK1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axEvviriaReaderSDK1.Enabled = true;
            this.axEvviriaReaderSDK1.Location = new System.Drawing.Point(0, 0);
            this.axEvviriaReaderSDK1.Name = "axEvviriaReaderSDK1";
            this.axEvviriaReaderSDK1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axEvviriaReaderSDK1.OcxState")));
            this.axEvviriaReaderSDK1.Size = new System.Drawing.Size(928, 530);
            this.axEvviriaReaderSDK1.TabIndex = 0;
            this.axEvviriaReaderSDK1.OnPageChange += new System.EventHandler(this.axEvviriaReaderSDK1_OnPageChange_1);
            this.axEvviriaReaderSDK1.OnDocumentChange += new System.EventHandler(this.axEvviriaReaderSDK1_OnDocumentChange);
            this.axEvviriaReaderSDK1.OnCloseDocument += new AxEvvaVan._DEvviriaReaderSDKEvents_OnCloseDocumentEventHandler(this.axEvviriaReaderSDK1_OnCloseDocument);
            this.axEvviriaReaderSDK1.OnShowSavePrompt += new AxEvvaVan._DEvviriaReaderSDKEvents_OnShowSavePromptEventHandler(this.axEvviriaReaderSDK1_OnShowSavePrompt);
            this.axEvviriaReaderSDK1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.axEvviriaReaderSDK1_PreviewKeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(619, 58);
            this.label1.TabIndex = 1;
            this.label1.Text = "Content obscured to perform secure operation...\r\nContent view will be restored when operation completes.";
            // 
            // pnlBodyMenus
            // 
            this.pnlBodyMenus.Controls.Add(this.toolStripTemplatePolicy);
            this.pnlBodyMenus.Controls.Add(this.toolStripTopFirst);
            this.pnlBodyMenus.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBodyMenus.Location = new System.Drawing.Point(0, 0);
            this.pnlBodyMenus.Name = "pnlBodyMenus";
            this.pnlBodyMenus.Size = new System.Drawing.Size(928, 51);
            this.pnlBodyMenus.TabIndex = 0;
            // 
            // toolStripTemplatePolicy
            // 
            this.toolStripTemplatePolicy.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripTemplatePolicy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTemplateName,
            this.toolStripTemplateDescription,
            this.toolStripBtnTemplateManage,
            this.toolStripTemplateExpires});
            this.toolStripTemplatePolicy.Location = new System.Drawing.Point(0, 26);
            this.toolStripTemplatePolicy.Name = "toolStripTemplatePolicy";
            this.toolStripTemplatePolicy.Size = new System.Drawing.Size(928, 25);
            this.toolStripTemplatePolicy.TabIndex = 8;
            this.toolStripTemplatePolicy.Text = "toolStrip1";
            this.toolStripTemplatePolicy.Visible = false;
            // 
            // toolStripTemplateName
            // 
            this.toolStripTemplateName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripTemplateName.Name = "toolStripTemplateName";
            this.toolStripTemplateName.Size = new System.Drawing.Size(126, 22);
            this.toolStripTemplateName.Text = "Template Name Here";
            // 
            // toolStripTemplateDescription
            // 
            this.toolStripTemplateDescription.Name = "toolStripTemplateDescription";
            this.toolStripTemplateDescription.Size = new System.Drawing.Size(133, 22);
            this.toolStripTemplateDescription.Text = "Template Description Here";
            // 
            // toolStripBtnTemplateManage
            // 
            this.toolStripBtnTemplateManage.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripBtnTemplateManage.Checked = true;
            this.toolStripBtnTemplateManage.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.toolStripBtnTemplateManage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnTemplateManage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripBtnTemplateManage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnTemplateManage.Image")));
            this.toolStripBtnTemplateManage.ImageTransparentColor = System.Drawing.Color.Gold;
            this.toolStripBtnTemplateManage.Name = "toolStripBtnTemplateManage";
            this.toolStripBtnTemplateManage.Size = new System.Drawing.Size(101, 22);
            this.toolStripBtnTemplateManage.Text = "Change Permission";
            this.toolStripBtnTemplateManage.Click += new System.EventHandler(this.toolStripBtnTemplateManage_Click);
            // 
            // toolStripTemplateExpires
            // 
            this.toolStripTemplateExpires.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.toolStripTemplateExpires.Name = "toolStripTemplateExpires";
            this.toolStripTemplateExpires.Size = new System.Drawing.Size(183, 22);
            this.toolStripTemplateExpires.Text = "Permission will expire within 60 days.";
            // 
            // toolStripTopFirst
            // 
            this.toolStripTopFirst.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripButtonPrint,
            this.toolStripSeparator3,
            this.toolStripButtonCut,
            this.toolStripButtonCopy,
            this.toolStripButtonPaste,
            this.toolStripButtonUndo,
            this.toolStripButtonRedo,
            this.toolStripButtonFind,
            this.toolStripButtonRotateLeft,
            this.toolStripButtonRotateRight,
            this.toolStripSeparator8,
            this.toolStripButtonZoomActualSize,
            this.toolStripButtonZoomFitPage,
            this.toolStripButtonZoomFitWidth,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripSeparator10,
            this.toolStripButtonToolNone,
            this.toolStripLabel2,
            this.toolStripButtonToolSelectText,
            this.toolStripButtonToolSubSelect,
            this.toolStripButtonToolSelectGraphic,
            this.toolStripSeparator4,
            this.toolStripButtonToolText,
            this.toolStripButtonHighlight,
            this.toolStripButtonTextStrikeOut,
            this.toolStripButtonToolTextAnnotation,
            this.toolStripButtonToolPen,
            this.toolStripButtonToolEllipse,
            this.toolStripButtonToolAttachAnnotation,
            this.toolStripButtonToolImage,
            this.toolStripButtonToolLink,
            this.toolStripButton1});
            this.toolStripTopFirst.Location = new System.Drawing.Point(0, 0);
            this.toolStripTopFirst.Name = "toolStripTopFirst";
            this.toolStripTopFirst.Size = new System.Drawing.Size(928, 25);
            this.toolStripTopFirst.TabIndex = 1;
            this.toolStripTopFirst.Text = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNew.Enabled = false;
            this.toolStripButtonNew.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.New;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Visible = false;
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpen.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Open;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonOpen.Text = "Open";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Save;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrint.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Print;
            this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrint.Text = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonCut
            // 
            this.toolStripButtonCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCut.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Cut;
            this.toolStripButtonCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCut.Name = "toolStripButtonCut";
            this.toolStripButtonCut.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCut.Text = "Cut";
            this.toolStripButtonCut.Visible = false;
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopy.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Copy;
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCopy.Text = "Copy";
            this.toolStripButtonCopy.Visible = false;
            // 
            // toolStripButtonPaste
            // 
            this.toolStripButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPaste.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Paste;
            this.toolStripButtonPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPaste.Name = "toolStripButtonPaste";
            this.toolStripButtonPaste.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPaste.Text = "Paste";
            this.toolStripButtonPaste.Visible = false;
            // 
            // toolStripButtonUndo
            // 
            this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndo.Enabled = false;
            this.toolStripButtonUndo.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Undo;
            this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUndo.Text = "Undo";
            this.toolStripButtonUndo.Visible = false;
            this.toolStripButtonUndo.Click += new System.EventHandler(this.toolStripButtonUndo_Click);
            // 
            // toolStripButtonRedo
            // 
            this.toolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRedo.Enabled = false;
            this.toolStripButtonRedo.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Redo;
            this.toolStripButtonRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRedo.Name = "toolStripButtonRedo";
            this.toolStripButtonRedo.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRedo.Text = "Redo";
            this.toolStripButtonRedo.Visible = false;
            this.toolStripButtonRedo.Click += new System.EventHandler(this.toolStripButtonRedo_Click);
            // 
            // toolStripButtonFind
            // 
            this.toolStripButtonFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFind.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.Find;
            this.toolStripButtonFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFind.Name = "toolStripButtonFind";
            this.toolStripButtonFind.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFind.Text = "Find";
            this.toolStripButtonFind.Click += new System.EventHandler(this.toolStripButtonFind_Click);
            // 
            // toolStripButtonRotateLeft
            // 
            this.toolStripButtonRotateLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRotateLeft.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRotateLeft.Image")));
            this.toolStripButtonRotateLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRotateLeft.Name = "toolStripButtonRotateLeft";
            this.toolStripButtonRotateLeft.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRotateLeft.Text = "toolStripButton2";
            this.toolStripButtonRotateLeft.ToolTipText = "Rotate Left";
            this.toolStripButtonRotateLeft.Click += new System.EventHandler(this.toolStripButtonRotateLeft_Click);
            // 
            // toolStripButtonRotateRight
            // 
            this.toolStripButtonRotateRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRotateRight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRotateRight.Image")));
            this.toolStripButtonRotateRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRotateRight.Name = "toolStripButtonRotateRight";
            this.toolStripButtonRotateRight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRotateRight.Text = "toolStripButton2";
            this.toolStripButtonRotateRight.ToolTipText = "Rotate Right";
            this.toolStripButtonRotateRight.Click += new System.EventHandler(this.toolStripButtonRotateRight_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonZoomActualSize
            // 
            this.toolStripButtonZoomActualSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomActualSize.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ZoomSize;
            this.toolStripButtonZoomActualSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomActualSize.Name = "toolStripButtonZoomActualSize";
            this.toolStripButtonZoomActualSize.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomActualSize.Text = "Zoom Actual Size";
            this.toolStripButtonZoomActualSize.Click += new System.EventHandler(this.toolStripButtonZoomActualSize_Click);
            // 
            // toolStripButtonZoomFitPage
            // 
            this.toolStripButtonZoomFitPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomFitPage.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ZoomPage;
            this.toolStripButtonZoomFitPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomFitPage.Name = "toolStripButtonZoomFitPage";
            this.toolStripButtonZoomFitPage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomFitPage.Text = "Zoom Fit Page";
            this.toolStripButtonZoomFitPage.Click += new System.EventHandler(this.toolStripButtonZoomFitPage_Click);
            // 
            // toolStripButtonZoomFitWidth
            // 
            this.toolStripButtonZoomFitWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomFitWidth.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ZoomWidth;
            this.toolStripButtonZoomFitWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomFitWidth.Name = "toolStripButtonZoomFitWidth";
            this.toolStripButtonZoomFitWidth.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomFitWidth.Text = "Zoom Fit Width";
            this.toolStripButtonZoomFitWidth.Click += new System.EventHandler(this.toolStripButtonZoomFitWidth_Click);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ZoomIn;
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomIn.Text = "Zoom In";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ZoomOut;
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZoomOut.Text = "Zoom Out";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonToolNone
            // 
            this.toolStripButtonToolNone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolNone.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolNone;
            this.toolStripButtonToolNone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolNone.Name = "toolStripButtonToolNone";
            this.toolStripButtonToolNone.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolNone.Text = "None";
            this.toolStripButtonToolNone.Click += new System.EventHandler(this.toolStripButtonToolNone_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(10, 22);
            this.toolStripLabel2.Text = " ";
            // 
            // toolStripButtonToolSelectText
            // 
            this.toolStripButtonToolSelectText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolSelectText.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolSelectText;
            this.toolStripButtonToolSelectText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolSelectText.Name = "toolStripButtonToolSelectText";
            this.toolStripButtonToolSelectText.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolSelectText.Text = "Select Text";
            this.toolStripButtonToolSelectText.Click += new System.EventHandler(this.toolStripButtonToolSelectText_Click);
            // 
            // toolStripButtonToolSubSelect
            // 
            this.toolStripButtonToolSubSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolSubSelect.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolSubSelect;
            this.toolStripButtonToolSubSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolSubSelect.Name = "toolStripButtonToolSubSelect";
            this.toolStripButtonToolSubSelect.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolSubSelect.Text = "Sub Select";
            this.toolStripButtonToolSubSelect.Visible = false;
            // 
            // toolStripButtonToolSelectGraphic
            // 
            this.toolStripButtonToolSelectGraphic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolSelectGraphic.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolSelectGraphic;
            this.toolStripButtonToolSelectGraphic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolSelectGraphic.Name = "toolStripButtonToolSelectGraphic";
            this.toolStripButtonToolSelectGraphic.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolSelectGraphic.Text = "Select Graphic";
            this.toolStripButtonToolSelectGraphic.Click += new System.EventHandler(this.toolStripButtonToolSelectGraphic_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonToolText
            // 
            this.toolStripButtonToolText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolText.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolText;
            this.toolStripButtonToolText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolText.Name = "toolStripButtonToolText";
            this.toolStripButtonToolText.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolText.Text = "Text Tool";
            this.toolStripButtonToolText.Click += new System.EventHandler(this.toolStripButtonToolText_Click);
            // 
            // toolStripButtonHighlight
            // 
            this.toolStripButtonHighlight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHighlight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHighlight.Image")));
            this.toolStripButtonHighlight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHighlight.Name = "toolStripButtonHighlight";
            this.toolStripButtonHighlight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHighlight.Text = "Text Highlight";
            this.toolStripButtonHighlight.ToolTipText = "Text Highlight";
            this.toolStripButtonHighlight.Click += new System.EventHandler(this.toolStripButtonHighlight_Click);
            // 
            // toolStripButtonTextStrikeOut
            // 
            this.toolStripButtonTextStrikeOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTextStrikeOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTextStrikeOut.Image")));
            this.toolStripButtonTextStrikeOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTextStrikeOut.Name = "toolStripButtonTextStrikeOut";
            this.toolStripButtonTextStrikeOut.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTextStrikeOut.Text = "Text StrikeOut";
            this.toolStripButtonTextStrikeOut.ToolTipText = "Text StrikeOut";
            this.toolStripButtonTextStrikeOut.Click += new System.EventHandler(this.toolStripButtonTextStrikeOut_Click);
            // 
            // toolStripButtonToolTextAnnotation
            // 
            this.toolStripButtonToolTextAnnotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolTextAnnotation.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolTextAnnotation;
            this.toolStripButtonToolTextAnnotation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolTextAnnotation.Name = "toolStripButtonToolTextAnnotation";
            this.toolStripButtonToolTextAnnotation.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolTextAnnotation.Text = "Sticky Note";
            this.toolStripButtonToolTextAnnotation.Click += new System.EventHandler(this.toolStripButtonToolTextAnnotation_Click);
            // 
            // toolStripButtonToolPen
            // 
            this.toolStripButtonToolPen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolPen.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolPen;
            this.toolStripButtonToolPen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolPen.Name = "toolStripButtonToolPen";
            this.toolStripButtonToolPen.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolPen.Text = "Pen tool";
            this.toolStripButtonToolPen.Visible = false;
            this.toolStripButtonToolPen.Click += new System.EventHandler(this.toolStripButtonToolPen_Click);
            // 
            // toolStripButtonToolEllipse
            // 
            this.toolStripButtonToolEllipse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolEllipse.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolEllipse;
            this.toolStripButtonToolEllipse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolEllipse.Name = "toolStripButtonToolEllipse";
            this.toolStripButtonToolEllipse.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolEllipse.Text = "Ellipse tool";
            this.toolStripButtonToolEllipse.Visible = false;
            this.toolStripButtonToolEllipse.Click += new System.EventHandler(this.toolStripButtonToolEllipse_Click);
            // 
            // toolStripButtonToolAttachAnnotation
            // 
            this.toolStripButtonToolAttachAnnotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolAttachAnnotation.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolAttachAnnotation;
            this.toolStripButtonToolAttachAnnotation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolAttachAnnotation.Name = "toolStripButtonToolAttachAnnotation";
            this.toolStripButtonToolAttachAnnotation.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolAttachAnnotation.Text = "File attachment tool";
            this.toolStripButtonToolAttachAnnotation.Visible = false;
            this.toolStripButtonToolAttachAnnotation.Click += new System.EventHandler(this.toolStripButtonToolAttachAnnotation_Click);
            // 
            // toolStripButtonToolImage
            // 
            this.toolStripButtonToolImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolImage.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolImage;
            this.toolStripButtonToolImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolImage.Name = "toolStripButtonToolImage";
            this.toolStripButtonToolImage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolImage.Text = "Insert Image";
            this.toolStripButtonToolImage.Visible = false;
            // 
            // toolStripButtonToolLink
            // 
            this.toolStripButtonToolLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToolLink.Image = global::Intel.Security.Erm.Client.ErmPDFViewer.Properties.Resources.ToolLink;
            this.toolStripButtonToolLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonToolLink.Name = "toolStripButtonToolLink";
            this.toolStripButtonToolLink.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonToolLink.Text = "Link tool";
            this.toolStripButtonToolLink.Visible = false;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Enabled = false;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "pdf";
            this.saveFileDialog.Filter = "Portable Document Format (*.pdf)|*.pdf";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(928, 605);
            this.Controls.Add(this.pnlBodyFull);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "ERM PDF Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlBodyFull.ResumeLayout(false);
            this.pnlBodyEvviriaCtrl.ResumeLayout(false);
            this.pnlBodyEvviriaCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axEvviriaReaderSDK1)).EndInit();
            this.pnlBodyMenus.ResumeLayout(false);
            this.pnlBodyMenus.PerformLayout();
            this.toolStripTemplatePolicy.ResumeLayout(false);
            this.toolStripTemplatePolicy.PerformLayout();
            this.toolStripTopFirst.ResumeLayout(false);
            this.toolStripTopFirst.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPDFDocSecurity;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuConfigure;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetLauncher;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUndo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFind;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFindNext;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBookmarks;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSinglePage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContinuesPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomIn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomActualSize;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomFitPage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomFitWidth;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDocument;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRotatePages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCommenting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemApproved;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCompleted;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConfidential;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDraft;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFinal;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemForComment;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemForPublicRelease;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInformationOnly;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNotApproved;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNotForPublicRelease;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPreliminaryResults;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVoid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDynamicApproved;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDynamicConfidential;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDynamicReceived;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDynamicReviewed;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDynamicRevised;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCustom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPageNavigation;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPageFirst;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPagePrevious;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPageNext;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPageLast;
        private System.Windows.Forms.ToolStripMenuItem addObjectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addImageObjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restrictPermissionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unrestrictedAccessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restrictedAccessToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem manageCredentialsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eRMPDFViewerHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.Panel pnlBodyFull;
        private System.Windows.Forms.Panel pnlBodyEvviriaCtrl;
        private System.Windows.Forms.Panel pnlBodyMenus;
        private System.Windows.Forms.ToolStrip toolStripTopFirst;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonCut;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopy;
        private System.Windows.Forms.ToolStripButton toolStripButtonPaste;
        private System.Windows.Forms.ToolStripButton toolStripButtonUndo;
        private System.Windows.Forms.ToolStripButton toolStripButtonRedo;
        private System.Windows.Forms.ToolStripButton toolStripButtonFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomActualSize;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomFitPage;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomFitWidth;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolNone;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolSelectText;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolSubSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolSelectGraphic;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolText;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolPen;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolEllipse;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolAttachAnnotation;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolImage;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolLink;
        private System.Windows.Forms.ToolStripButton toolStripButtonToolTextAnnotation;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        /// <summary>
        /// Second toolbar row showing the permission name, description, manage button and expiry
        /// warning; SetTemplateToolStripVisible shows or hides it and resizes pnlBodyMenus to
        /// match.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStripTemplatePolicy;
        private System.Windows.Forms.ToolStripLabel toolStripTemplateName;
        private System.Windows.Forms.ToolStripLabel toolStripTemplateDescription;
        private System.Windows.Forms.ToolStripButton toolStripBtnTemplateManage;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripButton toolStripButtonHighlight;
        private System.Windows.Forms.ToolStripButton toolStripButtonTextStrikeOut;
        private System.Windows.Forms.ToolStripButton toolStripButtonRotateLeft;
        private System.Windows.Forms.ToolStripButton toolStripButtonRotateRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// The embedded PDF reader; page count, current page, zoom, tools, rotation, printing and
        /// stream load and save are all taken from or sent to it.
        /// </summary>
        private AxEvvaVan.AxEvviriaReaderSDK axEvviriaReaderSDK1;
        /// <summary>
        /// Notice shown while the reader control is hidden during save or print of a protected
        /// document.
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Expiry warning; RefreshMenuItems shows it only within 60 days of a protected document's
        /// content expiration date for users without full control.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel toolStripTemplateExpires;

        #endregion

        /// <summary>
        /// Builds the controls only: the reader control is not unlocked, ErmHelper is created on
        /// first use and no file is opened at start.
        /// </summary>
        private FormMain()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Unlocks the reader control right after it is built, then stores the helper and the
        /// start-up file. The file is opened later, in FormMain_Shown, not here.
        /// </summary>
        public FormMain(string _InFile, ERMHelper _ErmHelper)
        {
            InitializeComponent();

            // Runs before any other call on the control, so every later operation on it happens
            // after unlocking.
            axEvviriaReaderSDK1.UnLockActiveX("<EVVIRIA_LICENSE_ID>", "<EVVIRIA_UNLOCK_CODE>");

            m_ErmHelper = _ErmHelper;
            m_LoadFileOnOpen = _InFile;
        }

        /// <summary>
        /// One watermark helper per form, bound to the reader control and created on first use;
        /// OnCloseDocument resets it.
        /// </summary>
        private WatermarkHelper WMHelper { get { if (m_WatermarkHelper == null) { m_WatermarkHelper = new WatermarkHelper(this.axEvviriaReaderSDK1); } return m_WatermarkHelper; } }
        /// <summary>
        /// Used both as the key for every rights check and as the default watermark text.
        /// </summary>
        private string CurrentUser { get { return this.ErmHelper.CurrentUser; } }
        /// <summary>
        /// Lazily creates a helper so callers never see a null one, even if the constructor was
        /// given null.
        /// </summary>
        private ERMHelper ErmHelper { get { if (null == m_ErmHelper) { m_ErmHelper = new ERMHelper(); }; return m_ErmHelper; } }

        /// <summary>
        /// Keeps the helper's disable calls balanced. Example: two calls with true raise the count
        /// to 2 and call the helper twice with true; one call with false then calls it twice with
        /// false and resets the count to 0. A false call with a count of 0 does nothing.
        /// </summary>
        private void DisablePrintScreen(bool bDisable)
        {
            if (bDisable)
            {
                this.mDisablePrintScreenCount++;
                this.ErmHelper.DisablePrintScreen(true);
            }
            else
            {
                for (int c = this.mDisablePrintScreenCount; c > 0; c--)
                {
                    this.ErmHelper.DisablePrintScreen(false);
                }
                this.mDisablePrintScreenCount = 0;
            }
        }

        /// <summary>
        /// Capture stays disabled only for a protected document whose user lacks the copy right;
        /// any other case releases every outstanding disable request.
        /// </summary>
        private void PrintScreenDefeatDecision()
        {
            DisablePrintScreen((ErmHelper.HasDocumentProtection) && (!ErmHelper.HasCopy(CurrentUser)));
        }

        /// <summary>
        /// Resets per-document view state (dirty flags, rotation, bookmark pane, tool check marks)
        /// and refreshes menus and caption for the given path. A null path means no usable
        /// document: all permissions are cleared so later checks treat the document as unprotected,
        /// and the caption shows the product name only.
        /// </summary>
        private void InitializeDocumentView(string filepath)
        {
            m_DocChanged = m_PolicyChanged = false;

            ResetMenus();

            m_nRotation = 0;

            m_bShowBookmarks = false;
            m_currentFilename = filepath;

            // Null is passed after OpenStream fails, so the view does not keep permissions from
            // the document that failed to load.
            if (null == filepath)
            {
                ErmHelper.RemovePermissionsAll();
                setWindowCaption();
            }
            else
            {
                setWindowCaption();
                axEvviriaReaderSDK1.ShowBookmark(m_bShowBookmarks);
                // An empty text makes SetWatermarkAll use the current user's name; on an
                // unprotected document the call changes nothing.
                SetWatermarkAll(true, "", Color.Gray);
            }
        }

        /// <summary>
        /// Example: a protected "report.pdf" opened from the Internet cache gives
        /// "&lt;ProductName&gt; - report.pdf (protected) (READ ONLY)"; with no filename only the
        /// product name is shown.
        /// </summary>
        private void setWindowCaption()
        {
            this.Text = System.Windows.Forms.Application.ProductName;
            if (!String.IsNullOrEmpty(m_currentFilename))
            {
                String onlyFilename = Path.GetFileName(m_currentFilename);
                this.Text = this.Text + " - " + onlyFilename;
                if (ErmHelper.HasDocumentProtection)
                {
                    this.Text += " (protected)";
                }
                if(this.m_OpenedFromTempInternetCache)
                {
                    this.Text += " (READ ONLY)";
                }
            }

        }

        /// <summary>
        /// Refreshes enable states first, then clears the tool check marks.
        /// </summary>
        private void ResetMenus()
        {
                RefreshMenuItems();
                ResetToolMenuItems();
        }

        /// <summary>
        /// Clears only the Checked marks of the tool buttons; the control's current tool is not
        /// changed here.
        /// </summary>
        private void ResetToolMenuItems()
        {
            toolStripButtonToolSubSelect.Checked = false;
            toolStripButtonToolSelectText.Checked = false;
            toolStripButtonToolSelectGraphic.Checked = false;
            toolStripButtonToolText.Checked = false;
            toolStripButtonToolPen.Checked = false;
            toolStripButtonToolEllipse.Checked = false;
            toolStripButtonToolAttachAnnotation.Checked = false;
            toolStripButtonToolImage.Checked = false;
            toolStripButtonToolLink.Checked = false;
            toolStripButtonToolSubSelect.Checked = false;
        }

        /// <summary>
        /// Save needs pages, a writable location and either an unprotected document or the edit
        /// right plus unsaved changes, so an unprotected document can be saved even with no
        /// changes. Example: a protected file with edit right but no edits keeps Save disabled.
        /// Save As needs pages and either no protection or the SaveAs right; the read-only cache
        /// flag does not affect it.
        /// </summary>
        private void EnableSaveButtons()
        {
            bool saveEnabled = false;//security gate

            if ((axEvviriaReaderSDK1.PageCount > 0) &&
                ((!ErmHelper.HasDocumentProtection) ||
                  (ErmHelper.HasDocumentProtection && ErmHelper.HasEdit(CurrentUser) && (m_DocChanged | m_PolicyChanged))) &&
                ! m_OpenedFromTempInternetCache
                )
            {
                saveEnabled = true;
            }
            toolStripMenuItemSave.Enabled = toolStripButtonSave.Enabled = saveEnabled;

            if ((axEvviriaReaderSDK1.PageCount > 0) &&
                ((!ErmHelper.HasDocumentProtection) ||
                  (ErmHelper.HasDocumentProtection && ErmHelper.HasSaveAs(CurrentUser))))
            {
                toolStripMenuItemSaveAs.Enabled = true;
            }
            else
            {
                toolStripMenuItemSaveAs.Enabled = false;
            }
        }

        /// <summary>
        /// Sets every permission-dependent control from the current protection state, page count
        /// and read-only flag; call it after opening, saving or changing permissions. The protected
        /// branch applies the copy and print rights and fills the template strip, while the
        /// unprotected branch enables by page count alone. Any exception ends the refresh, leaving
        /// the controls not yet reached in their previous state.
        /// </summary>
        private void RefreshMenuItems()
        {
            try
            {
                if (ErmHelper.HasDocumentProtection)
                {
                    toolStripButtonToolSelectText.Enabled = toolStripButtonToolSelectGraphic.Enabled = ErmHelper.HasCopy(CurrentUser) && !m_OpenedFromTempInternetCache;
                    toolStripMenuItemPrint.Enabled = toolStripButtonPrint.Enabled = ErmHelper.HasPrint(CurrentUser);
                    toolStripTemplateName.Text = ErmHelper.Permissions.Name;
                    toolStripTemplateDescription.Text = ErmHelper.Permissions.Description;
                    // Ad hoc permissions let a full-control user edit them, except on a read-only
                    // copy; official templates and other users get a View button that stays
                    // enabled.
                    if ((!ErmHelper.Permissions.IsOfficialTemplate) && ErmHelper.HasFullControl(CurrentUser))
                    {
                        toolStripBtnTemplateManage.Text = "Change Permission";
                        toolStripBtnTemplateManage.Enabled = !m_OpenedFromTempInternetCache;
                    }
                    else
                    {
                        toolStripBtnTemplateManage.Text = "View Permission";
                        toolStripBtnTemplateManage.Enabled = true;
                    }
                    // Checks the Protect Document submenu entry whose text equals the permission
                    // name, such as "Restricted Access" or a template name.
                    CheckSelectedEntry("", ErmHelper.Permissions.Name);
                }
                else
                {
                    toolStripButtonToolSelectText.Enabled = toolStripButtonToolSelectGraphic.Enabled = toolStripButtonCut.Enabled = 0 < axEvviriaReaderSDK1.PageCount && !m_OpenedFromTempInternetCache;
                    toolStripMenuItemPrint.Enabled = toolStripButtonPrint.Enabled = 0 < axEvviriaReaderSDK1.PageCount;
                    CheckSelectedEntry("", "Unrestricted Access");
                    // Permissions are cleared on every refresh of an unprotected document, so a
                    // half-built ad hoc policy does not survive a refresh.
                    ErmHelper.RemovePermissionsAll();
                }
                // The Protect Document menu is assigned again further down with a full-control
                // requirement added, and that later value is the one that takes effect.
                toolStripMenuItemEdit.Enabled = restrictPermissionToolStripMenuItem.Enabled = 0 < axEvviriaReaderSDK1.PageCount && !m_OpenedFromTempInternetCache;
                toolStripMenuItemView.Enabled = toolStripMenuItemDocument.Enabled = 0 < axEvviriaReaderSDK1.PageCount;
                {
                    bool editOK;

                    // Editing tools need pages and either an unprotected document or the edit
                    // right on a copy outside the Internet cache.
                    editOK = ((axEvviriaReaderSDK1.PageCount > 0) && ((!ErmHelper.HasDocumentProtection) || (ErmHelper.HasEdit(CurrentUser) && !m_OpenedFromTempInternetCache)));

                    toolStripButtonToolText.Enabled = toolStripButtonHighlight.Enabled = editOK;
                    toolStripButtonTextStrikeOut.Enabled = toolStripButtonToolTextAnnotation.Enabled = editOK;
                    toolStripButtonToolAttachAnnotation.Enabled = editOK;

                    // The control's bookmark and file-attachment panels receive a nonzero button
                    // state only when editOK holds, and 0 otherwise.
                    short nD = (short)((editOK) ? 3 : 0);
                    axEvviriaReaderSDK1.SetButtonStateOnBMPanel(nD);

                    nD = (short)((editOK) ? 15 : 0);
                    axEvviriaReaderSDK1.SetButtonStateOnFAPanel(nD);

                    EnableSaveButtons();

                    restrictPermissionToolStripMenuItem.Enabled = 0 < axEvviriaReaderSDK1.PageCount && ((!ErmHelper.HasDocumentProtection) || ErmHelper.HasFullControl(CurrentUser)) && !m_OpenedFromTempInternetCache;

                    // These four navigation settings are overwritten a few lines below, so in
                    // effect all four items are enabled whenever the document has pages.
                    toolStripMenuItemPageFirst.Enabled = 0 < axEvviriaReaderSDK1.PageCount;
                    toolStripMenuItemPagePrevious.Enabled = (1 < axEvviriaReaderSDK1.CurPage);
                    toolStripMenuItemPageNext.Enabled = (axEvviriaReaderSDK1.CurPage < axEvviriaReaderSDK1.PageCount);
                    toolStripMenuItemPageLast.Enabled = (axEvviriaReaderSDK1.CurPage < axEvviriaReaderSDK1.PageCount);

                    toolStripButtonToolNone.Enabled = 0 < axEvviriaReaderSDK1.PageCount;
                    toolStripButtonRotateLeft.Enabled = 0 < axEvviriaReaderSDK1.PageCount;
                    toolStripButtonRotateRight.Enabled = toolStripMenuItemRotatePages.Enabled = 0 < axEvviriaReaderSDK1.PageCount;

                    toolStripMenuItemPageFirst.Enabled = toolStripMenuItemPageLast.Enabled = 0 < axEvviriaReaderSDK1.PageCount;
                    toolStripMenuItemPageNext.Enabled = toolStripMenuItemPagePrevious.Enabled = 0 < axEvviriaReaderSDK1.PageCount;

                    toolStripButtonFind.Enabled = toolStripMenuItemFind.Enabled = toolStripMenuItemFindNext.Enabled = 0 < axEvviriaReaderSDK1.PageCount;

                    toolStripMenuItemZoomIn.Enabled = toolStripButtonZoomIn.Enabled = 0 < axEvviriaReaderSDK1.PageCount;
                    toolStripMenuItemZoomOut.Enabled = toolStripButtonZoomOut.Enabled = 0 < axEvviriaReaderSDK1.PageCount;

                    // ZoomLevel 0, 1 and 2 are the values the Actual Size, Fit Page and Fit Width
                    // handlers set, so exactly one pair is checked when the control reports one of
                    // them.
                    toolStripMenuItemZoomActualSize.Checked = toolStripButtonZoomActualSize.Checked = (axEvviriaReaderSDK1.ZoomLevel == 0);
                    toolStripMenuItemZoomFitPage.Checked = toolStripButtonZoomFitPage.Checked = (axEvviriaReaderSDK1.ZoomLevel == 1);
                    toolStripMenuItemZoomFitWidth.Checked = toolStripButtonZoomFitWidth.Checked = (axEvviriaReaderSDK1.ZoomLevel == 2);

                    // Example: an expiration 45 days away minus 60 days lies 15 days in the past,
                    // so the warning shows; one 90 days away gives a date 30 days ahead, so it
                    // stays hidden. A date already past also shows it, and DateNotSet never does.
                    toolStripTemplateExpires.Visible = ErmHelper.HasDocumentProtection
                                                        && !ErmHelper.HasFullControl(CurrentUser)
                                                        && (ErmHelper.Permissions.ContentExpirationDate != EnterprisePolicyConstants.DateNotSet)
                                                        && (ErmHelper.Permissions.ContentExpirationDate.AddDays(-60) < System.DateTime.UtcNow); // dont show if more than 60 days out

                    // Shows the template strip for protected documents and hides it otherwise,
                    // resizing the toolbar panel.
                    SetTemplateToolStripVisibility(ErmHelper.HasDocumentProtection);
                }
                DisplayWatermarkOnVisiblePages();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks every item in the Protect Document dropdown, unchecks it and checks the one whose
        /// text matches newEntryname case-insensitively. Separators are not menu items, so the cast
        /// yields null and the resulting exception is caught, which skips them.
        /// </summary>
        private void CheckSelectedEntry(string currEntryName, string newEntryname)
        {
            ToolStrip tStrip = this.unrestrictedAccessToolStripMenuItem.Owner;

            foreach (ToolStripItem menuEntry in tStrip.Items)
            {
                try
                {
                    ToolStripMenuItem item = menuEntry as ToolStripMenuItem;

                    item.Checked = false;

                    if (item.Text.ToLower().Equals(newEntryname.ToLower()))
                    {
                        item.Checked = true;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes the control's own modified flag without touching m_DocChanged.
        /// </summary>
        private void SetDocumentModifiedProperty(bool _IsModified)
        {
            this.axEvviriaReaderSDK1.bDocumentModified = _IsModified;
        }

        /// <summary>
        /// Case-insensitive substring test against the current user's Internet cache folder, so any
        /// file anywhere beneath it counts. An empty cache folder (none on this platform) matches no file.
        /// </summary>
        private bool IsOpenedFromTempInternetCache(string inFName)
        {
            bool ok = false;
            string temporaryFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache).ToLower();
            ok = (temporaryFolder.Length > 0 && inFName.ToLower().Contains(temporaryFolder));

            return ok;
        }

        /// <summary>
        /// Applying acts only on protected documents and uses the user name when no text is given;
        /// removing acts whatever the protection. Exceptions are swallowed, so a watermark failure
        /// never stops the save, print or open that called it.
        /// </summary>
        private void SetWatermarkAll(bool bApplyWM, string _WMText, Color _WMColor)
        {
            try
            {
                if (bApplyWM)
                {
                    if(this.ErmHelper.HasDocumentProtection)
                    { 
                        string WMText = (string.IsNullOrEmpty(_WMText)) ? this.CurrentUser : _WMText;
                        this.WMHelper.WMInputs.WMText = WMText;
                        this.WMHelper.WMInputs.WMColor = _WMColor;
                        WMHelper.SetWatermarkOnPageAll();
                    }
                }
                else
                {
                    this.WMHelper.RemoveWatermarkFromPageAll();
                }
            }
            catch
            {
            }
        }

        private void SetWatermarkOnPage(int _PageNo)
        {
        }

        private void DisplayWatermarkHorizontalPane(int _PageNo, int _FacingCount) 
        {
        }

        private void DisplayWatermarkOnVisiblePages()
        {
        }

        /// <summary>
        /// Opens a path into the reader. It first offers to save the current document, then asks
        /// the helper whether the file is protected: unprotected files are read straight from disk,
        /// and protected ones are decrypted into a COM stream by the helper. The current document
        /// is closed only after a stream is in hand, so a failed decryption leaves it on screen.
        /// Returns true when the control loads the stream; every failure is logged, shown in a
        /// message box and returns false.
        /// </summary>
        private bool OpenFile(string inFName)
        {
            FileStream pdfStream = null;
            bool hadToBeDecrypted = false;
            ErmOutput erOut = null;
            try
            {
                PromptForDocumentSave();

                System.Runtime.InteropServices.ComTypes.IStream comStream = null;
                erOut = ErmHelper.IsFileProtected(inFName);

                // A failed protection check is taken to mean the file is unprotected.
                if (!erOut.Success)
                {
                    PerformanceLog.LogMessage("Unprotected File; Reading file into steam");
                    hadToBeDecrypted = false;
                    // ReadWrite sharing lets the file open while another process still has it open
                    // for writing.
                    pdfStream = new FileStream(inFName, FileMode.Open, FileAccess.Read, System.IO.FileShare.ReadWrite);
                    PerformanceLog.LogMessage("Converting steam to IStreamWrapper");
                    comStream = new IStreamWrapper(pdfStream);
                    // Clears permissions left from the previous document and releases any Print
                    // Screen disabling before the unprotected file is shown.
                    ErmHelper.RemovePermissionsAll();
                    DisablePrintScreen(false);
                }
                else
                {
                    hadToBeDecrypted = true;
                    erOut = ErmHelper.GetUnencryptedFileStream(inFName);

                    if (erOut.Success)
                    {
                        comStream = erOut.FStream as System.Runtime.InteropServices.ComTypes.IStream;
                        // Print Screen disabling is decided from the permissions the decryption
                        // just loaded.
                        PrintScreenDefeatDecision();
                    }
                    else
                    {
                        string reqURI = ErmHelper.GetRequestURLForLastFailedDocOpen(true);

                        // The request offer appears only for error code 0x80041815 with a
                        // non-empty request URL; any other decryption failure is thrown and
                        // reported by the catch below as a protected-file failure.
                        if (null != reqURI && (String.Empty != reqURI) && (0x80041815 == erOut.LastErr.ErrNo))
                        {
                            // With no document on display, clearing the filename makes the caption
                            // fall back to the product name alone; a displayed one keeps its name.
                            if (axEvviriaReaderSDK1.PageCount < 1)
                            {
                                this.m_currentFilename = "";
                                setWindowCaption();
                            }
                            InsufficientAccess iA = new InsufficientAccess(String.Format("You do not have credentials that allow you to open this document. You can request permission from {0}. Do you want to request updated permission?", reqURI));

                            if (DialogResult.Yes == MessageBox.Show(String.Format("You do not have credentials that allow you to open this document. You can request permission from {0}. Do you want to request updated permission?", reqURI), Application.ProductName, MessageBoxButtons.YesNo))
                            {
                                try
                                {
                                    string requestUrl = ErmHelper.GetRequestURLForLastFailedDocOpen(false);
                                    Uri requestUri;
                                    // Only absolute mailto, http or https addresses are launched;
                                    // anything else throws and is reported with the URI shown to
                                    // the user.
                                    if (!Uri.TryCreate(requestUrl, UriKind.Absolute, out requestUri) ||
                                        !(requestUri.Scheme == Uri.UriSchemeMailto || requestUri.Scheme == Uri.UriSchemeHttp || requestUri.Scheme == Uri.UriSchemeHttps))
                                    {
                                        throw new ArgumentException("The request URI is not a web or mail address.");
                                    }
                                    System.Diagnostics.Process.Start(requestUrl);
                                }
                                catch (Exception exc)
                                {
                                    string message = string.Format("Unexpected error: unable to launch request URI ({0})", reqURI);
                                    Constants.WriteException(message, exc);
                                    MessageBox.Show(message, Application.ProductName);
                                    return false;
                                }
                            }
                            // Whether or not the user asked for permission, the document is not
                            // opened.
                            return false;
                        }
                        else
                        {
                            String message = String.Format("{0}\nConsult event log for details.", erOut.LastErr.Message);
                            throw new Exception(message);
                        }
                    }
                }

                // Runs only after a usable stream exists; every failure path above has already
                // returned or thrown.
                axEvviriaReaderSDK1.CloseFile();

                if (axEvviriaReaderSDK1.OpenStream(comStream, ""))
                {
                    // The cache flag must be set before InitializeDocumentView, because the menus
                    // and caption it refreshes read the flag.
                    m_OpenedFromTempInternetCache = IsOpenedFromTempInternetCache(inFName);
                    axEvviriaReaderSDK1.bDocumentModified = m_DocChanged = false;
                    // Each opened document starts with the hand tool rather than whatever tool was
                    // active before.
                    axEvviriaReaderSDK1.CurrentTool = "Hand Tool";
                    InitializeDocumentView(inFName);
                    return true;
                }
                else
                {
                    // Resets the view as if no document were open, clearing permissions, before
                    // reporting the failure.
                    InitializeDocumentView(null);
                    throw new Exception("Unknown error; File is possibly corrupt.");
                }
            }
            catch (Exception exc)
            {
                String filename = Path.GetFileName(inFName);
                String message;
                // If the decryption call itself throws, erOut still holds the successful
                // protection check, so the exception message is shown; if decryption reported
                // failure, the helper's error message is shown instead.
                if (!hadToBeDecrypted)
                {
                    message = String.Format("Unable to Open Unprotected File: {0}\nReason: {1}", filename, exc.Message);
                }
                else
                {
                    message = String.Format("Unable to Open Protected File: {0}\nReason: {1}", filename, erOut.Success ? exc.Message : erOut.LastErr.Message);
                }
                Constants.WriteException(message, exc);
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK);
                return false;
            }
            finally
            {
                // The file stream is closed on every path, after OpenStream has returned.
                if (null != pdfStream)
                {
                    pdfStream.Close();
                }

            }

        }
        /// <summary>
        /// Shows the open dialog filtered to PDF files and opens the chosen file. The save prompt
        /// runs before the dialog; the second prompt inside OpenFile(path) then finds the dirty
        /// flags cleared and asks nothing. Cancelling returns false and keeps the current document.
        /// </summary>
        private bool OpenFile()
        {
            FileStream pdfStream = null;
            try
            {
                PromptForDocumentSave();

                openFileDialog1.Filter = "pdf files (*.pdf)|*.pdf";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;

                if (DialogResult.OK == this.openFileDialog1.ShowDialog())
                {
                    return this.OpenFile(this.openFileDialog1.FileName);
                }
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (null != pdfStream)
                {
                    pdfStream.Close();
                }
            }
        }

        /// <summary>
        /// Returns true unless the path lies under the Internet cache folder and the user answers
        /// anything but Yes to the warning.
        /// </summary>
        private bool PromptForSaveOnTemporaryFolder(string outFName)
        {
            bool ok = true;
            string temporaryFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache).ToLower();
            // An empty cache folder (none on this platform) matches no file.
            if (temporaryFolder.Length > 0 && outFName.ToLower().Contains(temporaryFolder))
            {
                string filename = Path.GetFileName(outFName);
                string message = string.Format("The file ({0}) you are about to save resides in a temporary 'Internet Cache' folder. If this file is not checked-out (by you, on this machine) in Sharepoint, these changes will NOT BE SAVED on the SharePoint site.\n\nSave to the temporary folder anyway?\n\n(Tip: You must check-out the file before making changes to files stored in SharePoint)", filename);

                if (DialogResult.Yes != MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo))
                {
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// Writes the document to outFName. For protected documents the control is hidden and the
        /// watermark removed, so the stream taken from the control carries no watermark, and that
        /// stream is then re-protected with the current permissions before being written. On
        /// success the filename, dirty flags, cache flag, caption and menus are updated. The
        /// watermark is not put back here: every caller calls SetWatermarkAll(true, ...)
        /// afterwards.
        /// </summary>
        private void SaveFile(string outFName)
        {
            string message = "";
            System.Runtime.InteropServices.ComTypes.IStream byteStream = null;

            try
            {
                // Declining the cache-folder warning skips the whole save, leaving flags and file
                // untouched.
                if (PromptForSaveOnTemporaryFolder(outFName))
                {
                    if (ErmHelper.HasDocumentProtection)
                    {
                        this.axEvviriaReaderSDK1.Hide();
                        SetWatermarkAll(false, "", Color.Black);
                    }

                    byteStream = axEvviriaReaderSDK1.SaveToStream() as System.Runtime.InteropServices.ComTypes.IStream;

                    if (ErmHelper.HasDocumentProtection)
                    {
                        ErmOutput erOut = null;
                        if (ErmHelper.Permissions.IsOfficialTemplate)
                        {
                            // The template's XrML is passed only when the helper has no content
                            // license yet; otherwise null is passed.
                            string legacyXrMLOnlyXRML = ((ErmHelper.GetContentLicense(false) == null) ? m_currPTemplate.XrML : null);
                            erOut = ErmHelper.ProtectStreamWithXrmlTemplate(byteStream, legacyXrMLOnlyXRML);
                        }
                        else
                        {
                            erOut = ErmHelper.ProtectStreamWithTemplate(byteStream);
                        }
                        if (erOut.Success)
                        {
                            byteStream = erOut.FStream as System.Runtime.InteropServices.ComTypes.IStream;
                        }
                        else
                        {
                            message = String.Format("{0}\nConsult event log for details.", erOut.LastErr.Message);
                            // Thrown so the catch below reports it; nothing is written and the
                            // dirty flags keep their values.
                            throw new Exception(message);
                        }
                    }

                    ContentStream.WriteToFile(outFName,byteStream);

                    m_currentFilename = outFName;

                    // Clearing all three flags after a successful write keeps the save prompts
                    // from asking about changes already saved.
                    axEvviriaReaderSDK1.bDocumentModified = m_DocChanged = m_PolicyChanged = false;
                    m_OpenedFromTempInternetCache = IsOpenedFromTempInternetCache(outFName);

                    setWindowCaption();
                    RefreshMenuItems();
                }
            }
            catch (Exception exc)
            {
                String filename = Path.GetFileName(outFName);

                message = String.Format("Unable to save to file: {0}\nReason: {1}", filename, exc.Message);
                Constants.WriteException(message, exc);
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK);
            }
            finally
            {
                // Restores the control on every path, including failures and a declined cache
                // warning.
                if (this.axEvviriaReaderSDK1.Visible == false)
                {
                    this.axEvviriaReaderSDK1.Show();
                }
            }
        }

        /// <summary>
        /// Inserts one menu item per policy template into the Protect Document dropdown, starting
        /// at index 3, after Unrestricted Access, Restricted Access and the first separator.
        /// Example: templates A and B land at indices 3 and 4, pushing the second separator to 5.
        /// The list is fetched only while it is null or empty, so once templates exist later menu
        /// openings add nothing.
        /// </summary>
        private void AddOfficialTemplatesMenuItems()
        {
            ToolStrip tStrip = this.unrestrictedAccessToolStripMenuItem.Owner;
            int offset = 3;

            if (m_PTemplates == null || m_PTemplates.Length == 0)
            {
                m_PTemplates = ErmHelper.GetTemplatePolicyList();
                foreach (EnterpriseXrMLPolicy pTemplate in m_PTemplates)
                {
                    // The first policy identity's name is both the menu text and the key
                    // menuTPolicy_Click compares against.
                    ToolStripMenuItem tsMenuItem = new ToolStripMenuItem(pTemplate.PolicyIdentities[0].Name);
                    tStrip.Items.Insert(offset, tsMenuItem);
                    tsMenuItem.Click += new System.EventHandler(this.menuTPolicy_Click);
                    offset++;
                }
            }
        }

        /// <summary>
        /// Applies the clicked official template to the document. It returns without change when no
        /// document path is set, when a protected document's user lacks full control, when the same
        /// template is already applied, or when the user declines replacing ad hoc permissions.
        /// Otherwise it acquires a protection identity, replaces all permissions with the template,
        /// gives the current user Full Control, marks the policy as changed, refreshes the menus,
        /// fetches a new content license and reapplies the watermark.
        /// </summary>
        private void menuTPolicy_Click(Object sender, EventArgs e)
        {
            ToolStripItem menuItem;
            DialogResult dr;

            try
            {
                if (this.m_currentFilename == null)
                {
                    return;
                }

                if (ErmHelper.HasDocumentProtection && !ErmHelper.HasFullControl(CurrentUser))
                {
                    System.Windows.Forms.MessageBox.Show("You do not have sufficient permission to change protection on this document", Application.ProductName, MessageBoxButtons.OK);
                    return;
                }

                menuItem = sender as ToolStripItem;

                if (ErmHelper.HasDocumentProtection && menuItem.Text.ToLower().Equals(ErmHelper.Permissions.Name.ToLower()))
                {
                    return;
                }

                if (ErmHelper.HasDocumentProtection && !ErmHelper.Permissions.IsOfficialTemplate)
                {
                    dr = System.Windows.Forms.MessageBox.Show("Selecting a permission policy will replace any existing permission that you've set for this document. Do you want to continue?", Application.ProductName, MessageBoxButtons.YesNo);
                    if (DialogResult.No == dr)
                    {
                        return;
                    }
                }

                // Throws below when no identity is returned, so no template is applied without a
                // protecting account.
                ErmHelper.ProtectionIdentity = IrmIdentitySelector.AcquireProtectionIdentity(ErmHelper.IrmSession.Identities);

                if (null == ErmHelper.ProtectionIdentity)
                {
                    throw new Exception("Unexpected error: no valid user accounts found.");
                }

                //iterate the templates until find the one where the menu item string matches the template's identity's name
                foreach (EnterpriseXrMLPolicy pTemplate in m_PTemplates)
                {
                    if ((pTemplate.PolicyIdentities[0].Name.ToLower().Equals(menuItem.Text.ToLower())))
                    {
                        this.m_currPTemplate = pTemplate;

                        // The previous permissions are wiped so the template is not merged with
                        // users from an earlier ad hoc policy.
                        ErmHelper.RemovePermissionsAll();

                        ErmHelper.Permissions.Name = pTemplate.PolicyIdentities[0].Name;
                        ErmHelper.Permissions.Description = pTemplate.PolicyIdentities[0].Description;
                        ErmHelper.Permissions.IsOfficialTemplate = true;

                        // Grants the current user Full Control so the user can still change or
                        // remove the protection just applied.
                        ErmHelper.SetUserAccessLevel(this.CurrentUser, "Full Control");

                        m_PolicyChanged = true;
                        RefreshMenuItems();
                        ErmHelper.GetContentLicense(true);
                        SetWatermarkAll(true, "", Color.Gray);
                        break;
                    }
                }
            }
            catch (COMException cex)
            {
                String error;
                // Error code 0x80041810 is reported with ERR_NONETWORK; any other COM error shows
                // its code and message.
                if (unchecked((int)0x80041810) == cex.ErrorCode)
                {
                    error = ERR_NONETWORK;
                }
                else
                {
                    error = String.Format("Undefined error. Error code: {0}; Message: {1}", cex.ErrorCode, cex.Message);
                }
                String message = String.Format("Unable assign protection policy template.\n{0}", error);
                Constants.WriteException(message, cex);
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK);
            }
            catch (Exception exc)
            {
                String message = String.Format("Unable assign protection policy template.\nReason: {0}", exc.Message);
                Constants.WriteException(message, exc);
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Heights follow the two 25-pixel strips: 51 holds the main toolbar at the top and the
        /// template strip below it, 26 holds the main toolbar alone.
        /// </summary>
        private void SetTemplateToolStripVisible(bool _IsVisible)
        {
            toolStripTemplatePolicy.Visible = _IsVisible;
            if (_IsVisible)
            {
                pnlBodyMenus.Height = 51;
            }
            else
            {
                pnlBodyMenus.Height = 26;
            }
        }

        /// <summary>
        /// Acts only when the requested state differs from the current one; the delegate is invoked
        /// at once on the calling thread.
        /// </summary>
        private void SetTemplateToolStripVisibility(bool _IsVisible)
        {
            if (_IsVisible != this.toolStripTemplatePolicy.Visible)
            {
                SetTemplateToolStripVisibleDelegate d = new SetTemplateToolStripVisibleDelegate(SetTemplateToolStripVisible);
                d(_IsVisible);
            }
        }

        #region event handlers

        private void toolStripMenuItemNew_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            //open pdf
            OpenFile();
        }

        /// <summary>
        /// SaveFile leaves protected documents without a watermark, so it is applied again after
        /// saving.
        /// </summary>
        private void toolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            SaveFile(m_currentFilename);
            SetWatermarkAll(true, "", Color.Gray);
        }

        private void toolStripMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            // Saves only when the dialog returns OK with a non-empty name, then reapplies the
            // watermark SaveFile removed.
            if (DialogResult.OK == saveFileDialog.ShowDialog() && 0 != saveFileDialog.FileName.Length)
            {
                SaveFile(saveFileDialog.FileName);
                SetWatermarkAll(true, "", Color.Gray);
            }
        }

        private void toolStripMenuItemPrint_Click(object sender, EventArgs e)
        {
            PrintDocument();
        }

        private void toolStripMenuConfigure_Click(object sender, EventArgs e)
        {
            FormConfigAlternateViewer fca = new FormConfigAlternateViewer();
            fca.ShowDialog();
        }

        /// <summary>
        /// Writes an empty string to both alternate-viewer settings.
        /// </summary>
        private void toolStripMenuItemResetLauncher_Click(object sender, EventArgs e)
        {
            AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.OpenWithProtectedViewer, "");
            AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer, "");
        }

        private void toolStripMenuItemFind_Click(object sender, EventArgs e)
        {
            // Find works by switching the control to its find tool.
            axEvviriaReaderSDK1.CurrentTool = "Find Text Tool";
        }

        private void toolStripMenuItemFindNext_Click(object sender, EventArgs e)
        {
            this.axEvviriaReaderSDK1.FindNext(true);
        }

        private void toolStripMenuItemBookmarks_Click(object sender, EventArgs e)
        {
            // Flips the stored state and pushes it to the control, keeping the two in step.
            m_bShowBookmarks = !m_bShowBookmarks;
            axEvviriaReaderSDK1.ShowBookmark(m_bShowBookmarks);
        }

        private void toolStripMenuItemSinglePage_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.SetLayoutShowMode(BrowseMode.MODE_SINGLE, 1);
        }

        private void toolStripMenuItemContinuesPage_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.SetLayoutShowMode(BrowseMode.MODE_SINGLE, 0x50);
        }

        private void toolStripMenuItemZoomIn_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "ZoomIn Tool";
        }

        private void toolStripMenuItemZoomOut_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "ZoomOut Tool";
        }

        private void toolStripMenuItemZoomActualSize_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.ZoomLevel = 0;
        }

        private void toolStripMenuItemZoomFitPage_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.ZoomLevel = 1;
        }

        private void toolStripMenuItemZoomFitWidth_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.ZoomLevel = 2;
        }

        private void toolStripMenuItemRotatePages_Click(object sender, EventArgs e)
        {
            // Example: at step 3 the increment gives 4, which wraps to 0, so four clicks return
            // the page to its starting orientation.
            m_nRotation++;
            if (m_nRotation < 4)
            {
                axEvviriaReaderSDK1.Rotate = m_nRotation;
            }
            else
            {
                axEvviriaReaderSDK1.Rotate = m_nRotation = 0;
            }
        }

        private void toolStripMenuItemPageFirst_Click(object sender, EventArgs e)
        {
            // Page 0 is passed for the first page.
            axEvviriaReaderSDK1.GoToPage(0);
        }

        private void toolStripMenuItemPagePrevious_Click(object sender, EventArgs e)
        {
            // Moves back only while the current page number is above 0.
            if (axEvviriaReaderSDK1.CurPage > 0)
            {
                axEvviriaReaderSDK1.GoToPage(axEvviriaReaderSDK1.CurPage - 1);
            }
        }

        private void toolStripMenuItemPageNext_Click(object sender, EventArgs e)
        {
            // Example: with 5 pages and current page 4, 4 + 1 < 5 fails and the click does
            // nothing.
            if (axEvviriaReaderSDK1.CurPage + 1 < axEvviriaReaderSDK1.PageCount)
            {
                axEvviriaReaderSDK1.GoToPage(axEvviriaReaderSDK1.CurPage + 1);
            }
        }

        private void toolStripMenuItemPageLast_Click(object sender, EventArgs e)
        {
            // Uses the same guard as Next Page, so nothing happens once the current page plus one
            // reaches the page count.
            if (axEvviriaReaderSDK1.CurPage + 1 < axEvviriaReaderSDK1.PageCount)
            {
                axEvviriaReaderSDK1.GoToPage(axEvviriaReaderSDK1.PageCount - 1);
            }
        }

        private void addImageObjectToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each opening of the menu refreshes the Unrestricted Access check mark, adds templates on
        /// first use, and shows the template strip only for protected documents.
        /// </summary>
        private void restrictPermissionToolStripMenuItem_Click(object sender, EventArgs e)
        {

            unrestrictedAccessToolStripMenuItem.Checked = !ErmHelper.HasDocumentProtection;

            AddOfficialTemplatesMenuItems();

            if (ErmHelper.HasDocumentProtection)
            {
                SetTemplateToolStripVisibility(true);
            }
            else
            {
                SetTemplateToolStripVisibility(false);
            }
        }

        /// <summary>
        /// Acts only on protected documents: the user needs full control and must confirm. Removal
        /// clears the chosen template and all permissions, fetches a fresh content license, drops
        /// the watermark and marks the policy changed, so the next save writes the document
        /// unprotected. On an unprotected document the click does nothing.
        /// </summary>
        private void unrestrictedAccessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ErmHelper.HasDocumentProtection)
            {
                if (!ErmHelper.HasFullControl(CurrentUser))
                {
                    MessageBox.Show("You do not have sufficient permission to remove protection on this document", Application.ProductName, MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    DialogResult dr = MessageBox.Show("Are you sure you want to remove protection on this document?", Application.ProductName, MessageBoxButtons.YesNo);
                    if (DialogResult.No == dr)
                    {
                        return;
                    }

                    m_currPTemplate = null;
                    ErmHelper.RemovePermissionsAll();
                    ErmHelper.GetContentLicense(true);
                    SetWatermarkAll(false, "", Color.Black);
                    m_PolicyChanged = true;
                    setWindowCaption();
                    RefreshMenuItems();
                }
            }
        }

        /// <summary>
        /// Lets the user set per-user permissions. On a protected document this needs full control;
        /// a document already under ad hoc permissions returns at once, and one under an official
        /// template asks before switching. The current permissions are cloned and cleared, a
        /// protecting identity is obtained, the owner is seeded and the permissions dialog opens.
        /// If no identity is obtained, the user identity cannot be built, or the dialog is
        /// cancelled, the clone is put back.
        /// </summary>
        private void restrictedAccessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr;

            if (ErmHelper.HasDocumentProtection)
            {
                if (!ErmHelper.HasFullControl(CurrentUser))
                {
                    MessageBox.Show("You do not have sufficient permission to change protection on this document", Application.ProductName, MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    // Ad hoc permissions already in place are edited through the template strip's
                    // Change Permission button, not here.
                    if (!ErmHelper.Permissions.IsOfficialTemplate)
                    {
                        return;
                    }

                    dr = MessageBox.Show("Permission is currently restricted by a permission policy. Do you want to stop using a permission policy and specify permission for individual users or groups?", Application.ProductName, MessageBoxButtons.YesNo);
                    if (DialogResult.No == dr)
                    {
                        return;
                    }
                }

            }
            IrmIdentity tempIdentity = null;
            // A clone of the current permissions is kept so they can be restored if no identity is
            // obtained, the user's identity cannot be established or the dialog is cancelled.
            IEnterprisePolicy prvPolicy = ErmHelper.ClonePermissions(ErmHelper.Permissions);
            // Clearing first means the dialog starts from an empty user list instead of the old
            // policy's users.
            ErmHelper.RemovePermissionsAll();

            try
            {
                if (null == ErmHelper.IrmSession.Identity)
                {
                    tempIdentity = IrmIdentitySelector.AcquireProtectionIdentity(ErmHelper.IrmSession.Identities);
                }
                else
                {
                    tempIdentity = ErmHelper.IrmSession.Identity;
                }
            }
            catch (COMException cex)
            {
                String error;
                if (unchecked((int)0x80041810) == cex.ErrorCode)
                {
                    error = ERR_NONETWORK;
                }
                else
                {
                    error = String.Format("Undefined error. Error code: {0}; Message: {1}", cex.ErrorCode, cex.Message);
                }
                String message = String.Format("Unable to apply restricted access policy.\n{0}", error);
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK);
            }
            catch (Exception exc)
            {
                String message = String.Format("Unable to apply restricted access policy.\nReason: {0}", exc.Message);
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK);
            }

            // Null here means the identity lookup threw or the selector returned none; the old
            // permissions come back.
            if (null == tempIdentity)
            {
                ErmHelper.Permissions = prvPolicy;
            }
            else
            {
                ErmHelper.ProtectionIdentity = tempIdentity;
                ApplicationContextIdentity acIdentity = null;
                try
                {
                    acIdentity = new ApplicationContextIdentity(CurrentUser, Application.ProductName);
                }
                catch (Exception exc)
                {
                    string message = string.Format(ERR_UNABLE_TO_ESTABLISH_ID, exc.Message);
                    MessageBox.Show(message);
                    ErmHelper.Permissions = prvPolicy;
                    return;
                }
                
                // The protecting identity is seeded as the owner, and rights requests are
                // addressed to its mail address.
                IEnterpriseContentRights rights = new PermissionsPolicyUserRights(new PermissionsPolicyUserRight(EnterpriseRightsEnum.OWNER));
               
                ErmHelper.Permissions.PolicyTemplateUsers.Add(new PermissionsPolicyUser(ErmHelper.ProtectionIdentity.EmailIdentity, rights)); //add default rights for identity with content owner right 
                ErmHelper.Permissions.RightsRequestUrl = string.Format("mailto:{0}", ErmHelper.ProtectionIdentity.EmailIdentity);

                SetAdHocPermissionsForm spForm = new SetAdHocPermissionsForm(ErmHelper.Permissions, acIdentity);
                
                dr = spForm.ShowDialog(this);

                if (DialogResult.OK == dr)
                {
                    ErmHelper.Permissions = spForm.Permissions;
                    // Only a result that actually protects the document is named, watermarked,
                    // marked changed and licensed; otherwise the returned permissions are stored
                    // and nothing is marked changed.
                    if (ErmHelper.HasDocumentProtection)
                    {
                        ErmHelper.Permissions.Name = "Restricted Access";
                        ErmHelper.Permissions.Description = "Permission is currently restricted. Only specified users can access this content.";
                        ErmHelper.Permissions.IsOfficialTemplate = false;

                        SetWatermarkAll(true, this.CurrentUser, Color.Gray);

                        m_PolicyChanged = true;
                        RefreshMenuItems();
                        ErmHelper.GetContentLicense(true);
                    }
                }
                else
                {
                    ErmHelper.Permissions = prvPolicy;
                }
            }
        }

        /// <summary>
        /// Lets the user choose a protection identity from the credentials on this machine. An OK
        /// with a selection on an unprotected document uses that selection; otherwise, with a
        /// selection and a non-empty collection, the first identity in the collection is used. On a
        /// protected document the identity is left unchanged.
        /// </summary>
        private void manageCredentialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                IrmIdentityCollection collection = ErmHelper.IrmSession.Identities.GetIdentities(false);
                IrmIdentitySelector ids = new IrmIdentitySelector(ErmHelper.IrmSession.Identities, collection);
                DialogResult dr = ids.ShowDialog();
                if (DialogResult.OK == dr && null != ids.SelectedIdentity && false == ErmHelper.HasDocumentProtection)
                {
                    ErmHelper.ProtectionIdentity = ids.SelectedIdentity;
                }
                else if (null != ids.SelectedIdentity && false == ErmHelper.HasDocumentProtection && null != ids.Collection && 0 < ids.Collection.Count)
                {
                    ErmHelper.ProtectionIdentity = ids.Collection[0];
                }
            }
            catch (Exception exc)
            {
                string message = string.Format("Unable to retrieve login credentials available on this machine.\nReason: {0}", exc.Message);
                Constants.WriteException(message, exc);
                System.Windows.Forms.MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK);
            }
        }

        private void eRMPDFViewerHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            About ofrm = new About();
            ofrm.ShowDialog();
        }

        //This is the main menu File part 
        private void toolStripMenuItemFile_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            //Open file
            OpenFile();
        }

        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            // Same as the Save menu item: save to the current path, then reapply the watermark.
            SaveFile(m_currentFilename);
            SetWatermarkAll(true, "", Color.Gray);
        }

        /// <summary>
        /// Prints when there are pages and either no protection or the print right. For protected
        /// documents the control is hidden while the gray watermark is swapped for a red one with
        /// the user name, the print dialog runs, and the gray watermark is restored. m_DocChanged
        /// is saved and restored so these watermark swaps leave the unsaved-changes state as it was
        /// before printing.
        /// </summary>
        private void PrintDocument()
        {
            if (axEvviriaReaderSDK1.PageCount > 0 && (!ErmHelper.HasDocumentProtection || ErmHelper.HasPrint(CurrentUser)))
            {
                if (ErmHelper.HasDocumentProtection)
                {
                    bool docWasChanged = m_DocChanged;
                    this.axEvviriaReaderSDK1.Hide();
                    SetWatermarkAll(false, "", Color.Black);
                    SetWatermarkAll(true, CurrentUser, Color.Red);  // red watermark marks the print-out
                    this.axEvviriaReaderSDK1.PrintWithDialog();
                    SetWatermarkAll(false, "", Color.Black);
                    SetWatermarkAll(true, CurrentUser, Color.Gray);
                    this.axEvviriaReaderSDK1.Show();
                    m_DocChanged = docWasChanged;
                    return;
                }
                this.axEvviriaReaderSDK1.PrintWithDialog();
            }
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            PrintDocument();
        }

        private void toolStripButtonFind_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "Find Text Tool";
        }

        private void toolStripButtonZoomActualSize_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.ZoomLevel = 0;
        }

        private void toolStripButtonZoomFitPage_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.ZoomLevel = 1;
        }

        private void toolStripButtonZoomFitWidth_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.ZoomLevel = 2;
        }

        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "ZoomIn Tool";
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "ZoomOut Tool";
        }

        private void toolStripButtonToolNone_Click(object sender, EventArgs e)
        {
            // The "None" tool button returns the control to the hand tool, the same tool OpenFile
            // selects.
            axEvviriaReaderSDK1.CurrentTool = "Hand Tool";
        }

        private void toolStripButtonToolSelectText_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "Select Text Tool";
        }

        private void toolStripButtonToolPen_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "Pencil Tool";
        }

        private void toolStripButtonToolText_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "Text Field Tool";
        }

        private void toolStripButtonToolTextAnnotation_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "Note Tool";
        }

        private void toolStripButtonToolSelectGraphic_Click(object sender, EventArgs e)
        {
            // The Select Graphic button maps to the control's snapshot tool.
            axEvviriaReaderSDK1.CurrentTool = "Snapshot Tool";
        }

        private void toolStripButtonToolAttachAnnotation_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "File Attachment Tool";
        }

        private void toolStripButtonUndo_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButtonRedo_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButtonRotateLeft_Click(object sender, EventArgs e)
        {
            // Example: at step 0 the decrement gives -1, which wraps to 3, mirroring the
            // right-rotation wrap.
            m_nRotation--;
            if (m_nRotation > -1)
            {
                axEvviriaReaderSDK1.Rotate = m_nRotation;
            }
            else
            {
                axEvviriaReaderSDK1.Rotate = m_nRotation = 3;
            }
        }

        private void toolStripButtonRotateRight_Click(object sender, EventArgs e)
        {
            m_nRotation++;
            if (m_nRotation < 4)
            {
                axEvviriaReaderSDK1.Rotate = m_nRotation;
            }
            else
            {
                axEvviriaReaderSDK1.Rotate = m_nRotation = 0;
            }
        }

        private void toolStripButtonHighlight_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "Highlight Tool";
        }

        private void toolStripButtonTextStrikeOut_Click(object sender, EventArgs e)
        {
            axEvviriaReaderSDK1.CurrentTool = "Strikeout Tool";
        }

        /// <summary>
        /// Opens the permissions editor or viewer for the current policy. Ad hoc permissions with
        /// full control are edited on a clone, so cancelling leaves the live permissions untouched;
        /// the edit is kept only on OK and outside the Internet cache, after which a new content
        /// license is fetched and the policy is marked changed. All other cases open a read-only
        /// view.
        /// </summary>
        private void toolStripBtnTemplateManage_Click(object sender, EventArgs e)
        {
            ApplicationContextIdentity acIdentity = null;

            //If this is not an official policy template, a user with full control can change it.
            if (!ErmHelper.Permissions.IsOfficialTemplate)
            {
                if (ErmHelper.HasFullControl(CurrentUser))
                {
                    try
                    {
                        acIdentity = new ApplicationContextIdentity(CurrentUser, Application.ProductName);
                    }
                    catch (Exception exc)
                    {
                        string message = string.Format(ERR_UNABLE_TO_ESTABLISH_ID, exc.Message);
                        MessageBox.Show(message);
                        return;
                    }
                    var clonePermissions = ErmHelper.ClonePermissions(ErmHelper.Permissions);
                    SetAdHocPermissionsForm spForm = new SetAdHocPermissionsForm(clonePermissions, acIdentity);

                    DialogResult drRes = spForm.ShowDialog(this);

                    if ((DialogResult.OK == drRes) && (!m_OpenedFromTempInternetCache))
                    {
                        ErmHelper.Permissions = spForm.Permissions;
                        ErmHelper.GetContentLicense(true);
                        m_PolicyChanged = true;
                        RefreshMenuItems();
                    }
                }
                else
                {
                    ViewPermissionForm vp = new ViewPermissionForm(ErmHelper.Permissions, this.CurrentUser, System.Windows.Forms.Application.ProductName);
                    DialogResult drRes = vp.ShowDialog(this);

                    if (DialogResult.OK == drRes)
                    {
                        return;
                    }
                }
            }
            //If it IS an OFFICIAL policy template - view only.
            else
            {
                ViewPermissionForm viewPerms = new ViewPermissionForm(ErmHelper.Permissions, this.CurrentUser, System.Windows.Forms.Application.ProductName);
                DialogResult dr = viewPerms.ShowDialog(this);
            }
        }

        private void toolStripButtonToolEllipse_Click(object sender, EventArgs e)
        {
            // Toggles only the control's toolbar; the title bar, set together with it at load,
            // stays as it was.
            m_ShowToolBar = !m_ShowToolBar;
            axEvviriaReaderSDK1.ShowToolBar(m_ShowToolBar);
        }

        private void axEvviriaReaderSDK1_OnPageChange_1(object sender, EventArgs e)
        {
            DisplayWatermarkOnVisiblePages();
        }

        /// <summary>
        /// Suppresses the control's own save prompt and answers it with No, so saving is left to
        /// PromptForDocumentSave and SaveFile, which re-protect the output.
        /// </summary>
        private void axEvviriaReaderSDK1_OnShowSavePrompt(object sender, AxEvvaVan._DEvviriaReaderSDKEvents_OnShowSavePromptEvent e)
        {
            e.bShow = false;
            e.nResult = 7; // No
        }

        /// <summary>
        /// Asks to save only when there are unsaved changes, the user may edit, and the file is
        /// outside the Internet cache; Yes saves to the current path and reapplies the watermark.
        /// The flags are cleared whatever the answer, so a No drops the change tracking and a
        /// second call right after asks nothing.
        /// </summary>
        private void PromptForDocumentSave()
        {
            if ((m_DocChanged || m_PolicyChanged) && (!ErmHelper.HasDocumentProtection || ErmHelper.HasEdit(CurrentUser)) && (!m_OpenedFromTempInternetCache))
            {
                string message = string.Format("Document ({0}) has changed. Do you want to save the changes?\nClick Yes to save changes.", Path.GetFileName(m_currentFilename));
                DialogResult dlr = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo);
                if (DialogResult.Yes == dlr)
                {
                    this.SaveFile(m_currentFilename);
                    SetWatermarkAll(true, "", Color.Gray);
                }
            }
            axEvviriaReaderSDK1.bDocumentModified = m_PolicyChanged = m_DocChanged = false;
        }

        /// <summary>
        /// Prompts before the control drops the document, then resets the watermark state for the
        /// next one.
        /// </summary>
        private void axEvviriaReaderSDK1_OnCloseDocument(object sender, AxEvvaVan._DEvviriaReaderSDKEvents_OnCloseDocumentEvent e)
        {
            PromptForDocumentSave();
            WMHelper.ResetWatermark();
        }

        private void axEvviriaReaderSDK1_OnDocumentChange(object sender, EventArgs e)
        {
            /*  Let Evviria reporting of document changes to help drive the save apps availablility.   */
            axEvviriaReaderSDK1.bDocumentModified = m_DocChanged = ((!ErmHelper.HasDocumentProtection) || (ErmHelper.HasDocumentProtection && ErmHelper.HasEdit(CurrentUser)));

            EnableSaveButtons();
        }

        /// <summary>
        /// Offers to save, then releases every Print Screen disable request, whatever the answer.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            PromptForDocumentSave();
            DisablePrintScreen(false);
        }

        /// <summary>
        /// Keyboard shortcuts for Open, Save, Print and Find. Save and Print repeat the enable
        /// conditions of their buttons, so a shortcut never does what the disabled button would
        /// refuse.
        /// </summary>
        private void ProcessKeyDown(bool eControl, Keys eKeyCode)
        {
            if (eControl && (eKeyCode == Keys.O))
            {
                OpenFile();
            }
            else if (eControl && (eKeyCode == Keys.S))
            {
                if ((axEvviriaReaderSDK1.PageCount > 0) &&
                ((!ErmHelper.HasDocumentProtection) ||
                  (ErmHelper.HasDocumentProtection && ErmHelper.HasEdit(CurrentUser) && (m_DocChanged | m_PolicyChanged))) &&
                ! m_OpenedFromTempInternetCache
                )
                {
                    SaveFile(m_currentFilename);
                    SetWatermarkAll(true, "", Color.Gray);
                }
            }
            else if (eControl && (eKeyCode == Keys.P))
            {
                if ((axEvviriaReaderSDK1.PageCount > 0) && (!ErmHelper.HasDocumentProtection || ErmHelper.HasPrint(CurrentUser)))
                {
                    PrintDocument();
                }
            }
            else if (eControl && (eKeyCode == Keys.F))
            {
                if (axEvviriaReaderSDK1.PageCount > 0)
                {
                    axEvviriaReaderSDK1.CurrentTool = "Find Text Tool";
                }
            }
        }
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Form-level key handler; the control's PreviewKeyDown calls the same method so
            // shortcuts also work while the reader has focus.
            ProcessKeyDown(e.Control, e.KeyCode);
        }

        private void axEvviriaReaderSDK1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ProcessKeyDown(e.Control, e.KeyCode);
        }

        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            PerformanceLog.LogMessage("Loading Main Form...");
            // 26 pixels leaves room for the main toolbar only, matching the hidden template strip.
            pnlBodyMenus.Height = 26;

            // Sets the initial enable states before any document is loaded.
            ResetMenus();

            SetTemplateToolStripVisibility(false);

            axEvviriaReaderSDK1.ShowToolBar(m_ShowToolBar);
            axEvviriaReaderSDK1.ShowTitleBar(m_ShowToolBar);
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            PerformanceLog.LogMessage("Displaying Main Form...");
            if (!String.IsNullOrEmpty(m_LoadFileOnOpen))
            {
                // Runs after the window is visible, so any error or permission-request dialog from
                // OpenFile appears over the shown form.
                OpenFile(m_LoadFileOnOpen);
            }
        }

        #endregion
    }
}
