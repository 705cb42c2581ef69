/*
 * Hosts the ucAlternateViewer user control inside the base configuration frame and forwards the
 * frame's load, save, reset and modified-state hooks to it, so all the real work happens in that
 * control. The control is placed into the base panel pnlAppConfig only when the form's Load event
 * fires. That handler is wired up at the end of InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Intel.Security.Erm.Client.ErmPDFViewer.Controls;
using Intel.Security.Erm.Common.Client.UI.Forms.Configuration;

namespace Intel.Security.Erm.Client.ErmPDFViewer.Forms
{
    public class FormConfigAlternateViewer : ConfigurationBaseFrame
    {
        /// <summary>
        /// ConfigAction matches request IDs against this value case-insensitively to decide whether
        /// a request is meant for this form.
        /// </summary>
        public static string CONFIG_ALT_VIEWER_ID = "Alternative Viewer";

        private IContainer components;
        private TableLayoutPanel tlpnlAppClient;
        private OpenFileDialog openFileDialog1;

        private ucAlternateViewer mAltViewer = new ucAlternateViewer();

        public FormConfigAlternateViewer()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Modified state is always read from the user control, and assignments made through the
        /// base class are discarded.
        /// </summary>
        protected override bool IsModified
        {
            get
            {
                return mAltViewer.IsModified;
            }
            set
            {
                // nothing.
                return;
            }
        }

        protected override bool SaveDisplayedConfiguration()
        {
            return mAltViewer.SaveDisplayedConfiguration();
        }

        protected override void ResetConfiguration()
        {
            mAltViewer.ResetConfiguration();
        }

        protected override void LoadAndRefreshDisplay()
        {
            mAltViewer.LoadAndRefreshDisplay();
        }

        /// <summary>
        /// Docking to Fill lets the control take the whole panel, which InitializeComponent sizes
        /// to 672 by 153.
        /// </summary>
        private void FormConfigAlternateViewer_Load(object sender, EventArgs e)
        {
            pnlAppConfig.Controls.Add(mAltViewer);
            mAltViewer.Dock = DockStyle.Fill;
            mAltViewer.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpnlAppClient = new TableLayoutPanel();
            this.openFileDialog1 = new OpenFileDialog();
            base.SuspendLayout();
            // 
            // lblAppConfigItemName
            // 
            this.lblAppConfigItemName.Size = new Size(339, 17);
            this.lblAppConfigItemName.Text = "Select Alternate Viewer for Unprotected PDFs";
            // 
            // pnlAppConfig
            // 
            this.pnlAppConfig.Size = new Size(672, 153);
            // 
            // tlpnlAppClient
            // 
            this.tlpnlAppClient.ColumnCount = 2;
            this.tlpnlAppClient.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27.31629F));
            this.tlpnlAppClient.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 72.68371F));
            this.tlpnlAppClient.Dock = DockStyle.Fill;
            this.tlpnlAppClient.Location = new Point(0, 0);
            this.tlpnlAppClient.Name = "tlpnlAppClient";
            this.tlpnlAppClient.RowCount = 2;
            this.tlpnlAppClient.RowStyles.Add(new RowStyle(SizeType.Percent, 24.08759F));
            this.tlpnlAppClient.RowStyles.Add(new RowStyle(SizeType.Percent, 75.91241F));
            this.tlpnlAppClient.Size = new Size(626, 274);
            this.tlpnlAppClient.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormConfigAlternateViewer
            // 
            base.AutoScaleDimensions = new SizeF(6F, 13F);
            base.ClientSize = new Size(678, 282);
            base.Name = "FormConfigAlternateViewer";
            this.Load += new EventHandler(FormConfigAlternateViewer_Load);
            base.ResumeLayout(false);
        }

        #endregion
    }
}
