/*
 * Builds a fixed three-button dialog whose message is filled in only when Launcher is set, naming
 * the input file and the alternate viewer; the button pressed comes back as the dialog result.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Intel.Security.Erm.Client.ErmPDFViewer.Forms
{
    /// <summary>
    /// Asks whether an unprotected file opens in the alternate viewer: Yes opens it there, No in
    /// this viewer, Cancel in neither.
    /// </summary>
    public class AskUnprotected : Form
    {
        private LaunchInfo mLauncher;
        private Label lblMessage;

        public AskUnprotected()
        {
            // The label is a field so that the Launcher setter can rewrite its text after
            // construction.
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(420, 60) };
            Button btnYes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(195, 80) };
            Button btnNo = new Button { Text = "No", DialogResult = DialogResult.No, Location = new Point(276, 80) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(357, 80) };
            Controls.AddRange(new Control[] { lblMessage, btnYes, btnNo, btnCancel });
            AcceptButton = btnYes;
            // Enter picks Yes and Esc picks Cancel.
            CancelButton = btnCancel;
            ClientSize = new Size(444, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = Application.ProductName;
        }

        public LaunchInfo Launcher
        {
            get { return mLauncher; }
            set
            {
                mLauncher = value;
                // Only the file-name part of InputFile is shown, so C:\docs\a.pdf appears as
                // a.pdf; a null value throws here because its members are read.
                lblMessage.Text = string.Format("The document {0} is not protected.\nDo you want to open it in the alternate viewer ({1})?",
                    Path.GetFileName(value.InputFile), value.AlternativePDFViewer);
            }
        }
    }
}
