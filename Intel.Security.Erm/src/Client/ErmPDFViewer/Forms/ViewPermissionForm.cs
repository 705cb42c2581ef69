/*
 * Builds a fixed dialog from an enterprise policy. It shows a label with the policy's name and
 * description, a details list with one row per template user and that user's access level, and a
 * line with the content expiry. The current user's row is in bold.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Intel.Security.Erm.Common.Client.UI.Forms.Permissions;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Client.ErmPDFViewer.Forms
{
    /// <summary>
    /// Shows, read-only, the users of a policy with their access levels, and its expiry.
    /// </summary>
    public class ViewPermissionForm : Form
    {
        private readonly ListView lvUsers;
        private readonly Label lblExpires;

        public ViewPermissionForm(IEnterprisePolicy policy, string currentUser, string appName)
        {
            Label lblPolicy = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(420, 30),
                Text = string.Format("{0}\n{1}", policy.Name, policy.Description)
            };
            lvUsers = new ListView { Location = new Point(12, 48), Size = new Size(420, 160), View = View.Details, FullRowSelect = true };
            lvUsers.Columns.Add("User", 280);
            lvUsers.Columns.Add("Access Level", 130);
            foreach (IEnterprisePolicyUser user in policy.PolicyTemplateUsers)
            {
                // Only the exact upper-case id ANYONE is renamed to Everyone, because Equals here
                // is ordinal and case-sensitive.
                string name = user.UserId.Equals("ANYONE") ? "Everyone" : user.UserId;
                ListViewItem item = new ListViewItem(new[] { name, UserAccessLevel.GetAccessLevel(user) });
                // The current user is matched ignoring case, unlike the ANYONE check above, so a
                // currentUser of user1 bolds the row of USER1.
                if (user.UserId.Equals(currentUser, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The bold font is built from the list's own font, so it keeps that font's
                    // family and size.
                    item.Font = new Font(lvUsers.Font, FontStyle.Bold);
                }
                lvUsers.Items.Add(item);
            }
            lblExpires = new Label
            {
                Location = new Point(12, 214),
                Size = new Size(330, 20),
                Text = policy.ContentExpirationDate == EnterprisePolicyConstants.DateNotSet
                    ? "This document does not expire."
                    : string.Format("This document expires on {0}.", policy.ContentExpirationDate.ToLocalTime())
            };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(357, 212) };
            Controls.AddRange(new Control[] { lblPolicy, lvUsers, lblExpires, btnOK });
            AcceptButton = CancelButton = btnOK;
            ClientSize = new Size(444, 245);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = string.Format("{0} - Permission", appName);
        }
    }
}
