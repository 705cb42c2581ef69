/*
 * Edits two stored settings: the alternate PDF viewer path and a flag string kept under
 * OpenWithProtectedViewer. LoadAndRefreshDisplay reads both through LaunchHelper into the radio
 * buttons, the checkbox and the path box; it runs on Load and after ResetConfiguration. The click
 * handlers keep the viewer-selection panel in step with the Yes/No choice and set mIsModified.
 * SaveDisplayedConfiguration writes the flag and path back only when that flag is set, then clears
 * it.
 */
using System;
using System.Windows.Forms;

namespace Intel.Security.Erm.Client.ErmPDFViewer.Controls
{
    public partial class ucAlternateViewer : UserControl
    {
        LaunchHelper mLHelper = new LaunchHelper();

        public ucAlternateViewer()
        {
            InitializeComponent();
        }

        bool mIsModified;

        public bool IsModified
        {
            get { return mIsModified; }
        }

        public bool SaveDisplayedConfiguration()
        {
            // With nothing changed, nothing is written and the method still returns true.
            if (mIsModified)
            {
                string askUser;

                if (rbNo.Checked)
                {
                    askUser = ckAskUser.Checked ? "1" : "";
                }
                else
                {
                    // Yes with the box ticked stores "-1" only if a path was chosen; with an empty
                    // path it stores "", which still reloads as Yes.
                    askUser = ckAskUser.Checked && 0 < txtAlternateViewer.Text.Length ? "-1" : "";
                }

                AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.OpenWithProtectedViewer, askUser);
                AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer, txtAlternateViewer.Text);
                mIsModified= false;
            }
            return true;
        }

        public void ResetConfiguration()
        {
            AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.OpenWithProtectedViewer, "");
            AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer, "");
            LoadAndRefreshDisplay();
        }

        public void LoadAndRefreshDisplay()
        {
            LaunchInfo lInfo = mLHelper.GetLaunchInfo();
            
            txtAlternateViewer.Text= lInfo.AlternativePDFViewer;
            // A flag of "-1" or "" shows Yes; for example "1" shows No with the box ticked.
            pnlSelectAViewer.Visible = rbYes.Checked = lInfo.OpenWithProtectedViewer.Equals("-1") || 0 == lInfo.OpenWithProtectedViewer.Length;
            ckAskUser.Checked = 0 < lInfo.OpenWithProtectedViewer.Length;

            mIsModified = false;
        }

        private void btnChoseAnother_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "exe files (*.exe)|*.exe";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = "Select an application that will open unprotected PDF documents";
            openFileDialog1.FileName = "";
            DialogResult dr = openFileDialog1.ShowDialog();

            if (DialogResult.OK == dr)
            {
                txtAlternateViewer.Text = openFileDialog1.FileName;
                mIsModified = true;
            }

        }

        private void ucAlternateViewer_Load(object sender, EventArgs e)
        {
            LoadAndRefreshDisplay();
        }

        private void rbNo_Click(object sender, EventArgs e)
        {
            pnlSelectAViewer.Visible = !rbNo.Checked;
            // Choosing No ticks the box, so a later save stores "1".
            ckAskUser.Checked = rbNo.Checked;
            mIsModified = true;
        }

        private void rbYes_Click(object sender, EventArgs e)
        {
            pnlSelectAViewer.Visible = rbYes.Checked;
            mIsModified = true;
        }

        private void ckAskUser_Click(object sender, EventArgs e)
        {
            // No with the box unticked would save "", which reloads as Yes, so the display moves
            // to Yes here instead.
            if (!ckAskUser.Checked && rbNo.Checked)
            {
                rbYes.Checked = true;
            }
            pnlSelectAViewer.Visible = rbYes.Checked;
            mIsModified = true;
        }
    } 
}
