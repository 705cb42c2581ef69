/*
 * Drives the PDF viewer's FormMain on protected documents with a session shared between the tests
 * and the viewer. Files are protected through a separate session, often under an author account
 * that is removed again, then opened in the form with an ERMHelper whose session field is replaced
 * by reflection. Menu handlers are invoked through Ui.Call, dialogs are answered through
 * Ui.Answering, and the tests check titles, enabled items, watermarks and the policy read back
 * from saved files. The constructor trims the identity list to the test email, which the Single()
 * lookups in Protect and Unprotect depend on.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using AxEvvaVan;
using Intel.Security.Erm.Client.ErmPDFViewer;
using Intel.Security.Erm.Common.Client.UI.Forms.Permissions;
using Intel.Security.Erm.Common.Client.UI.Forms.Protection;
using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.Policy;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The viewer's jobs on protected documents. They begin behind the trust check: the viewer's
    /// ERMHelper is handed a session of the rights-management stand-in.
    /// </summary>
    public class ProtectedViewerTests
    {
        private const string Author = "author@example.test";
        /// <summary>
        /// A new folder per test instance, so files such as team.pdf never clash between facts.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder("protected");
        private readonly IrmSession _session = new IrmSession();

        public ProtectedViewerTests()
        {
            // Set before the identity list is read, so the identity kept below is the test
            // email's.
            Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", TestEnvironment.Email);
            foreach (IrmIdentity identity in _session.Identities.GetIdentities(false))
            {
                // Every identity other than the test email is removed, leaving one identity for
                // the Single() calls.
                if (identity.EmailIdentity != TestEnvironment.Email) _session.Identities.RemoveIdentity(identity);
            }
            _session.Identities.GetIdentities(true);
        }

        private ERMHelper Helper()
        {
            var helper = new ERMHelper();
            // Overwrites the helper's private m_IrmSession so the viewer protects and unprotects
            // through _session and sees its identities.
            Ui.SetField(helper, "m_IrmSession", _session);
            return helper;
        }

        /// <summary>A PDF protected under the XrML by the given account, which is then removed from this machine.</summary>
        private string Protect(string name, string xrml, string by)
        {
            // When the author is the test email the existing single identity is reused; any other
            // author is activated just for this protect.
            IrmIdentity protector = by == TestEnvironment.Email ? _session.Identities.GetIdentities().Single() : TestEnvironment.Activate(_session, by);
            var content = new ContentStream(new MemoryStream(TestEnvironment.Pdf(2)));
            string path = Path.Combine(_folder, name);
            // A separate session does the protecting and also removes the author afterwards, so
            // only the test identity remains for later Single() lookups.
            var session = new IrmSession();
            session.Protector.ProtectStream(new IrmStreamPolicyProtectorParam(protector, content, "pdf", EnterpriseXrMLPolicy.CreateByXrML(xrml))).WriteToFile(path);
            if (by != TestEnvironment.Email) session.Identities.RemoveIdentity(protector);
            return path;
        }

        private UnprotectedStreamResult Unprotect(string path)
        {
            // Opened read-only; the using disposes the stream when the method returns, and callers
            // read only the policy and users of the result.
            using (var stream = new ContentStream(path, FileMode.Open, FileAccess.Read))
            {
                // Unprotects as the one identity left after the constructor, so a second identity
                // would make Single() throw.
                return _session.Protector.UnprotectStream(new IrmStreamProtectorParam(_session.Identities.GetIdentities().Single(), stream, "pdf"));
            }
        }

        [Fact]
        public void ProtectedDocumentOpensWithItsPolicyRightsAndWatermark()
        {
            // An expiry 30 days ahead in UTC, which should make the strip's expiry label visible.
            string until = DateTime.UtcNow.AddDays(30).ToString("yyyy-MM-ddTHH:mm:ss");
            // Protected by the author for the test email, so the viewer opens it with only VIEW
            // and PRINT.
            string file = Protect("team.pdf", TestEnvironment.ExpiringTemplate("Team Review", TestEnvironment.Email, until, "VIEW", "PRINT"), Author);
            using (FormMain form = Viewer.Show(file, Helper()))
            {
                AxEvviriaReaderSDK viewer = Viewer.Control(form);
                // The title shows the product, the file name and a protected marker.
                Assert.Equal(Viewer.Product + " - team.pdf (protected)", form.Text);
                Assert.Equal(2, viewer.PageCount);
                Assert.Equal("Team Review", Viewer.Item<ToolStripLabel>(form, "toolStripTemplateName").Text);
                Assert.Equal("Team Review for the test", Viewer.Item<ToolStripLabel>(form, "toolStripTemplateDescription").Text);
                Assert.True(Viewer.Item<ToolStripLabel>(form, "toolStripTemplateExpires").Visible);
                Assert.Equal("View Permission", Viewer.Item<ToolStripButton>(form, "toolStripBtnTemplateManage").Text);

                // With VIEW and PRINT only, printing stays enabled while text selection, Save,
                // Save As and restrict permission are all disabled.
                Assert.True(Viewer.Item<ToolStripMenuItem>(form, "toolStripMenuItemPrint").Enabled);
                Assert.False(Viewer.Item<ToolStripButton>(form, "toolStripButtonToolSelectText").Enabled);
                Assert.False(Viewer.Item<ToolStripMenuItem>(form, "toolStripMenuItemSaveAs").Enabled);
                Assert.False(Viewer.Item<ToolStripMenuItem>(form, "toolStripMenuItemSave").Enabled);
                Assert.False(Viewer.Item<ToolStripMenuItem>(form, "restrictPermissionToolStripMenuItem").Enabled);
                // Exactly one print-screen block is counted while the protected document is open.
                Assert.Equal(1, Ui.Field<int>(form, "mDisablePrintScreenCount"));

                // Both pages carry the viewer's email as a gray on-screen watermark.
                for (int page = 0; page < 2; page++)
                {
                    Assert.Equal(TestEnvironment.Email, viewer.GetPageWatermark(page).Text);
                    Assert.Equal(Color.Gray.ToArgb(), viewer.GetPageWatermark(page).Color.ToArgb());
                }
                // Printing stamps a single red watermark on the printed copy, while the on-screen
                // page 1 stays gray.
                Ui.Call(form, "toolStripMenuItemPrint_Click");
                Assert.Equal(Color.Red.ToArgb(), viewer.PrintedWatermarks.Single().Color.ToArgb());
                Assert.Equal(TestEnvironment.Email, viewer.PrintedWatermarks.Single().Text);
                Assert.Equal(Color.Gray.ToArgb(), viewer.GetPageWatermark(1).Color.ToArgb());
            }
        }

        [Fact]
        public void UserWithoutValidRightsIsOfferedTheRequestAddressAndNoDocumentOpens()
        {
            // The request address is turned into a bare address; the helper is still expected to
            // report it as a mailto URL.
            string plainAddress = TestEnvironment.Template("Private", "someone@example.test", "VIEW").Replace("mailto:owner@example.test", "owner@example.test");
            string noRights = Protect("private.pdf", plainAddress, Author);
            string expired = Protect("old.pdf", TestEnvironment.ExpiringTemplate("Old", "ANYONE", "2001-01-01T00:00:00", "VIEW"), Author);

            // A file with no grant for this user and one whose grant has expired must fail in the
            // same way.
            foreach (string file in new[] { noRights, expired })
            {
                ERMHelper helper = Helper();
                using (FormMain form = Viewer.Show(null, helper))
                {
                    // No declines the offer to request permission, and the message must name the
                    // owner's address.
                    var shown = Ui.Answering(DialogResult.No, () => Ui.Call(form, "OpenFile", file));
                    Assert.Contains(shown, s => s.Contains("You do not have credentials that allow you to open this document. You can request permission from owner@example.test."));
                    // Nothing is loaded: no pages, and the title falls back to the product name
                    // alone.
                    Assert.Equal(0, Viewer.Control(form).PageCount);
                    Assert.Equal(Viewer.Product, form.Text);
                    // Both cases leave the same error number in LastErr.
                    Assert.Equal(0x80041815u, helper.LastErr.ErrNo);
                }
                // The request URL for the failed open stays available after the form is closed.
                Assert.Equal("mailto:owner@example.test", helper.GetRequestURLForLastFailedDocOpen(false));
            }
        }

        [Fact]
        public void RestrictedAccessDialogUsersAreSavedIntoAProtectedFile()
        {
            // An unprotected two-page PDF, so Restricted Access starts from no policy.
            string file = TestEnvironment.WritePdf(_folder, "restrict.pdf", 2);
            using (FormMain form = Viewer.Show(file, Helper()))
            {
                string startedWith = null;
                Ui.Answering(dialog =>
                {
                    // The read list is captured before it is overwritten, to show the current user
                    // is not prefilled as a reader.
                    startedWith = Ui.Field<TextBox>(dialog, "txtReadUsers").Text;
                    Ui.Field<TextBox>(dialog, "txtReadUsers").Text = "reader2@example.test";
                    Ui.Field<TextBox>(dialog, "txtChangeUsers").Text = "colleague@example.test";
                    Ui.Field<Button>(dialog, "btnOK").PerformClick();
                }, () => Viewer.Item<ToolStripMenuItem>(form, "restrictedAccessToolStripMenuItem").PerformClick());
                Assert.DoesNotContain(TestEnvironment.Email, startedWith);
                // The gray watermark appears as soon as the restriction is set, before anything is
                // saved.
                Assert.Equal(Color.Gray.ToArgb(), Viewer.Control(form).GetPageWatermark(0).Color.ToArgb());

                ToolStripMenuItem save = Viewer.Item<ToolStripMenuItem>(form, "toolStripMenuItemSave");
                // Save becomes enabled because the protection changed.
                Assert.True(save.Enabled);
                save.PerformClick();
            }

            UnprotectedStreamResult saved = Unprotect(file);
            // The saved policy is named Restricted Access, maps the read list to Read and the
            // change list to Change, and makes the saving user owner.
            Assert.Equal("Restricted Access", saved.PolicyInformation.Name);
            Assert.Equal(UserAccessLevel.Read, UserAccessLevel.GetAccessLevel(saved.PolicyUsers["reader2@example.test"]));
            Assert.Equal(UserAccessLevel.Change, UserAccessLevel.GetAccessLevel(saved.PolicyUsers["colleague@example.test"]));
            Assert.True(saved.PolicyUsers[TestEnvironment.Email].HasRights(EnterpriseRightsEnum.OWNER));
            // The request URL is built as mailto plus the saving user's email.
            Assert.Equal("mailto:" + TestEnvironment.Email, saved.PolicyInformation.RightsRequestUrl);

            using (FormMain form = Viewer.Show(file, Helper()))
            {
                Assert.Equal(Viewer.Product + " - restrict.pdf (protected)", form.Text);
                // Reopened by its owner, the strip's button reads Change Permission instead of
                // View Permission.
                Assert.Equal("Change Permission", Viewer.Item<ToolStripButton>(form, "toolStripBtnTemplateManage").Text);
            }
        }

        [Fact]
        public void OfficialTemplateChosenFromTheMenuProtectsTheSavedFile()
        {
            string templates = TestEnvironment.NewFolder("official");
            File.WriteAllText(Path.Combine(templates, "confidential.xml"), TestEnvironment.Template("Confidential", "ANYONE", "VIEW"));
            // The configured folder's single template becomes the Confidential entry in the
            // restrict menu; the finally block removes the path again.
            using (RegistryKey drm = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\16.0\Common\DRM"))
            {
                drm.SetValue("AdminTemplatePath", templates);
            }
            try
            {
                string file = TestEnvironment.WritePdf(_folder, "official.pdf", 1);
                using (FormMain form = Viewer.Show(file, Helper()))
                {
                    // Calling the restrict handler fills the template entries into the menu that
                    // owns the unrestricted item, where the entry is then found by text.
                    Ui.Call(form, "restrictPermissionToolStripMenuItem_Click");
                    ToolStripItem entry = Viewer.Item<ToolStripMenuItem>(form, "unrestrictedAccessToolStripMenuItem").Owner.Items
                        .Cast<ToolStripItem>().Single(i => i.Text == "Confidential");
                    // The entry is passed as sender, since the click handler works out the
                    // template from it.
                    Ui.Call(form, "menuTPolicy_Click", entry, EventArgs.Empty);
                    Assert.Equal("Confidential", Viewer.Item<ToolStripLabel>(form, "toolStripTemplateName").Text);

                    Ui.Call(form, "toolStripMenuItemSave_Click");
                }

                UnprotectedStreamResult saved = Unprotect(file);
                Assert.True(saved.PolicyInformation.IsOfficialTemplate);
                Assert.Equal("Confidential", saved.PolicyInformation.Name);
                // The official template's ANYONE grant must come back with VIEW.
                Assert.True(saved.PolicyUsers["ANYONE"].HasRights(EnterpriseRightsEnum.VIEW));

                // Restricted Access under an identity that gives no user name stops, and the template stays.
                ERMHelper helper = Helper();
                using (FormMain form = Viewer.Show(file, helper))
                {
                    // The session's identity field is replaced by one with an empty email, so
                    // Restricted Access cannot find a user name.
                    Ui.SetField(_session, "_identity", new IrmIdentity(new ContentProtectionApiLib.ErmIdentity { EmailIdentity = "" }));
                    var shown = Ui.Answering(DialogResult.Yes, () => Viewer.Item<ToolStripMenuItem>(form, "restrictedAccessToolStripMenuItem").PerformClick());
                    Assert.Contains(shown, s => s.Contains("The identity of the user could not be established."));
                    // The document keeps its protection and its Confidential template after the
                    // refused change.
                    Assert.True(helper.HasDocumentProtection);
                    Assert.Equal("Confidential", helper.Permissions.Name);
                }
            }
            finally
            {
                using (RegistryKey drm = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\16.0\Common\DRM"))
                {
                    drm.DeleteValue("AdminTemplatePath", false);
                }
            }
        }

        [Fact]
        public void UnrestrictedAccessSavesThePlainPdf()
        {
            // Protected by the test email itself, so the viewer may remove the protection.
            string file = Protect("mine.pdf", TestEnvironment.Template("Mine", "ANYONE", "VIEW"), TestEnvironment.Email);
            using (FormMain form = Viewer.Show(file, Helper()))
            {
                // Yes confirms removing protection; the title loses its protected marker and page
                // 0 no longer has a watermark.
                var shown = Ui.Answering(DialogResult.Yes, () => Ui.Call(form, "unrestrictedAccessToolStripMenuItem_Click"));
                Assert.Contains(shown, s => s.Contains("Are you sure you want to remove protection on this document?"));
                Assert.Equal(Viewer.Product + " - mine.pdf", form.Text);
                Assert.Null(Viewer.Control(form).GetPageWatermark(0));
                Ui.Call(form, "toolStripMenuItemSave_Click");
            }
            // The saved file must be exactly the original two-page PDF bytes.
            Assert.Equal(TestEnvironment.Pdf(2), File.ReadAllBytes(file));
        }

        [Fact]
        public void SavedEditOfAProtectedDocumentKeepsItsLicense()
        {
            // The test email gets VIEW and EDIT from the author, enough to edit and save but not
            // to own.
            string file = Protect("shared.pdf", TestEnvironment.Template("Shared", TestEnvironment.Email, "VIEW", "EDIT"), Author);
            using (FormMain form = Viewer.Show(file, Helper()))
            {
                // Choosing the pen and clicking at 5,5 counts as an edit, which enables Save.
                Ui.Call(form, "toolStripButtonToolPen_Click");
                Ui.Call(Viewer.Control(form), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.True(Viewer.Item<ToolStripMenuItem>(form, "toolStripMenuItemSave").Enabled);
                Ui.Call(form, "toolStripMenuItemSave_Click");
                // After saving, the watermark with the viewer's email is still on page 0.
                Assert.Equal(TestEnvironment.Email, Viewer.Control(form).GetPageWatermark(0).Text);

                // An edit saved on the way to a file that then fails to open keeps the watermark.
                Ui.Call(Viewer.Control(form), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                // Yes to the save prompt saves the pending edit before the missing file fails to
                // open.
                var shown = Ui.Answering(DialogResult.Yes, () => Ui.Call(form, "OpenFile", Path.Combine(_folder, "missing.pdf")));
                Assert.Contains(shown, s => s.Contains("Do you want to save the changes?"));
                Assert.Equal(TestEnvironment.Email, Viewer.Control(form).GetPageWatermark(0).Text);
            }

            UnprotectedStreamResult saved = Unprotect(file);
            Assert.Equal("Shared", saved.PolicyInformation.Name);
            // The saved copy keeps the author as owner and gives the test email VIEW and EDIT
            // without OWNER.
            Assert.True(saved.PolicyUsers[Author].HasRights(EnterpriseRightsEnum.OWNER));
            Assert.True(saved.PolicyUsers[TestEnvironment.Email].HasRights(EnterpriseRightsEnum.VIEW | EnterpriseRightsEnum.EDIT));
            Assert.False(saved.PolicyUsers[TestEnvironment.Email].HasRights(EnterpriseRightsEnum.OWNER));
        }

        [Fact]
        public void TemplateStripOpensChangeForOwnersAndViewForOthers()
        {
            // Swapping the template-type text makes this XrML an ad hoc label, so the owner's
            // strip button opens SetAdHocPermissionsForm, matched by its name prefix.
            string adHoc = TestEnvironment.Template("Owned", "ANYONE", "VIEW").Replace("Microsoft Official Rights Template", "Microsoft Rights Label");
            using (FormMain form = Viewer.Show(Protect("owned.pdf", adHoc, TestEnvironment.Email), Helper()))
            {
                // Cancel closes that dialog without changing the document.
                var shown = Ui.Answering(DialogResult.Cancel, () => Ui.Call(form, "toolStripBtnTemplateManage_Click"));
                Assert.Contains(shown, s => s.StartsWith("SetAdHocPermissionsForm|"));
            }

            string viewed = Protect("viewed.pdf", TestEnvironment.Template("Viewed", TestEnvironment.Email, "VIEW"), Author);
            using (FormMain form = Viewer.Show(viewed, Helper()))
            {
                string users = null;
                Ui.Answering(dialog =>
                {
                    // Each row of lvUsers is joined as name=level for one string comparison.
                    users = string.Join(",", Ui.Field<ListView>(dialog, "lvUsers").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text));
                    dialog.DialogResult = DialogResult.OK;
                }, () => Ui.Call(form, "toolStripBtnTemplateManage_Click"));
                // The viewer gets Read and the author Full Control, in that order.
                Assert.Equal(TestEnvironment.Email + "=Read," + Author + "=Full Control", users);
            }
        }

        [Fact]
        public void ManageCredentialsListsAddsAndRemovesIdentities()
        {
            using (FormMain form = Viewer.Show(null, Helper()))
            {
                string listed = null;
                Ui.Answering(dialog =>
                {
                    // The list starts with only the test email, as the constructor left it.
                    ListBox list = Ui.Field<ListBox>(dialog, "_identitiesListBox");
                    listed = string.Join(",", list.Items.Cast<IrmIdentity>().Select(i => i.EmailIdentity));
                    foreach (string email in new[] { "second@example.test", "third@example.test" })
                    {
                        // The add button activates whichever email is in the environment variable,
                        // so it is switched before each click and restored afterwards.
                        Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", email);
                        Ui.Field<Button>(dialog, "_addButton").PerformClick();
                    }
                    Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", TestEnvironment.Email);
                    // Index 2 is the third account, added last, and is removed; index 0 is
                    // selected before OK so the helper keeps the test email.
                    list.SelectedIndex = 2;
                    Ui.Field<Button>(dialog, "_removeButton").PerformClick();
                    list.SelectedIndex = 0;
                    Ui.Field<Button>(dialog, "_okButton").PerformClick();
                }, () => Viewer.Item<ToolStripMenuItem>(form, "manageCredentialsToolStripMenuItem").PerformClick());

                Assert.Equal(TestEnvironment.Email, listed);
                var emails = _session.Identities.GetIdentities(false).Select(i => i.EmailIdentity).ToList();
                Assert.Contains("second@example.test", emails);
                Assert.DoesNotContain("third@example.test", emails);
                // The helper's protection identity must be the selected test email after the
                // dialog closes.
                Assert.Equal(TestEnvironment.Email, Ui.Field<ERMHelper>(form, "m_ErmHelper").ProtectionIdentity.EmailIdentity);
            }
        }

        [Fact]
        public void ProtectFailureUnderTheTrustCheckIsReportedAndNothingIsWritten()
        {
            string file = TestEnvironment.WritePdf(_folder, "refused.pdf", 1);
            // With no helper supplied the form uses its own ERMHelper, read from m_ErmHelper
            // below.
            using (FormMain form = Viewer.Show(file, null))
            {
                ERMHelper refused = Ui.Field<ERMHelper>(form, "m_ErmHelper");
                // FullControl for the test email makes Save attempt a protect through that helper.
                refused.SetUserAccessLevel(TestEnvironment.Email, UserAccessLevel.FullControl);
                // The file's text is replaced so any write by the failed save would be visible.
                File.WriteAllText(file, "unchanged");
                // OK dismisses the error, which must name the file that could not be saved.
                var shown = Ui.Answering(DialogResult.OK, () => Ui.Call(form, "toolStripMenuItemSave_Click"));
                Assert.Contains(shown, s => s.Contains("Unable to save to file: refused.pdf"));
            }
            Assert.Equal("unchanged", File.ReadAllText(file));
        }
    }
}
