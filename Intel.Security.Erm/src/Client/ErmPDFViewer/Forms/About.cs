/*
 * Builds in code a fixed-size modal dialog that shows the application's product name and version,
 * with a single OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Intel.Security.Erm.Client.ErmPDFViewer.Forms
{
    /// <summary>
    /// The product's name and version.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            Label lblProduct = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(300, 40),
                Text = string.Format("{0}\nVersion {1}", Application.ProductName, Application.ProductVersion)
            };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(237, 60) };
            Controls.AddRange(new Control[] { lblProduct, btnOK });
            // The one button is both the accept and the cancel button, so Enter and Esc both close
            // the dialog with OK.
            AcceptButton = CancelButton = btnOK;
            ClientSize = new Size(324, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // Centres on its owner when it is shown with one.
            StartPosition = FormStartPosition.CenterParent;
            Text = "About " + Application.ProductName;
        }
    }
}
