using System.Drawing;
using System.Windows.Forms;

namespace Intel.Security.Erm.Client.ErmPDFViewer.Forms
{
    /// <summary>
    /// Tells the user that their rights do not open the document and asks whether to request more:
    /// Yes or No.
    /// </summary>
    public class InsufficientAccess : Form
    {
        public InsufficientAccess(string message)
        {
            Label lblMessage = new Label { Location = new Point(12, 12), Size = new Size(420, 60), Text = message };
            Button btnYes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(276, 80) };
            Button btnNo = new Button { Text = "No", DialogResult = DialogResult.No, Location = new Point(357, 80) };
            Controls.AddRange(new Control[] { lblMessage, btnYes, btnNo });
            AcceptButton = btnYes;
            CancelButton = btnNo;
            ClientSize = new Size(444, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Application.ProductName;
        }
    }
}
