/*
 * Derived pages extend this dialog through four hooks. LoadAndRefreshDisplay runs on load and
 * after Reset, SaveDisplayedConfiguration runs on OK and on a Yes at close, and ResetConfiguration
 * runs just before that reload. IsModified decides whether closing asks to save, and mSaved, set
 * only after a successful OK save, lets that close skip the question.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Configuration
{
    /// <summary>
    /// The frame of a configuration page: a title, the panel a derived page fills, and the OK,
    /// Cancel and Reset buttons. OK saves and closes, Reset resets and reloads, and closing with
    /// unsaved changes asks whether to save them.
    /// </summary>
    public class ConfigurationBaseFrame : Form
    {
        protected Label lblAppConfigItemName;
        protected Panel pnlAppConfig;
        private Button btnOK;
        private Button btnCancel;
        private Button btnReset;
        private bool mModified;
        private bool mSaved;

        public ConfigurationBaseFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The frame itself never sets mModified, so a derived page must set this property, or
        /// override it, when the user edits something; otherwise the close prompt never appears.
        /// </summary>
        protected virtual bool IsModified
        {
            get { return mModified; }
            set { mModified = value; }
        }

        protected virtual bool SaveDisplayedConfiguration()
        {
            return true;
        }

        protected virtual void ResetConfiguration()
        {
        }

        protected virtual void LoadAndRefreshDisplay()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadAndRefreshDisplay();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SaveDisplayedConfiguration())
            {
                mSaved = true;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetConfiguration();
            LoadAndRefreshDisplay();
        }

        /// <summary>
        /// This runs for every close, including OK and Cancel. After OK, mSaved skips the prompt,
        /// but after Cancel with edits the user is still asked. Answering No closes without saving,
        /// and a failed save on Yes keeps the form open.
        /// </summary>
        private void ConfigurationBaseFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mSaved || !IsModified)
            {
                return;
            }

            switch (MessageBox.Show(this, "Save the changes to this configuration?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    e.Cancel = !SaveDisplayedConfiguration();
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        private void InitializeComponent()
        {
            this.lblAppConfigItemName = new Label();
            this.pnlAppConfig = new Panel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnReset = new Button();
            this.SuspendLayout();
            // 
            // lblAppConfigItemName
            // 
            this.lblAppConfigItemName.AutoSize = true;
            this.lblAppConfigItemName.Font = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold);
            this.lblAppConfigItemName.Location = new Point(3, 6);
            this.lblAppConfigItemName.Name = "lblAppConfigItemName";
            // 
            // pnlAppConfig
            // 
            this.pnlAppConfig.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlAppConfig.Location = new Point(3, 30);
            this.pnlAppConfig.Name = "pnlAppConfig";
            this.pnlAppConfig.Size = new Size(672, 210);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(435, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(516, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnReset.Location = new Point(597, 250);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(75, 23);
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // ConfigurationBaseFrame
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(678, 282);
            this.Controls.Add(this.lblAppConfigItemName);
            this.Controls.Add(this.pnlAppConfig);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReset);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationBaseFrame";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.FormClosing += new FormClosingEventHandler(this.ConfigurationBaseFrame_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
