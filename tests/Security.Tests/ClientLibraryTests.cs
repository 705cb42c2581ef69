using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Intel.Security.Erm.Common.Client.Audit;
using Intel.Security.Erm.Common.Client.Config;
using Intel.Security.Erm.Common.Client.NK2;
using Intel.Security.Erm.Common.Client.UI.Forms.Permissions;
using Intel.Security.Erm.Common.Client.UI.Forms.Protection;
using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.Policy;
using Xunit;

namespace Security.Tests
{
    /// <summary>The client library: permission dialogs, recipients, identities, configuration, event log.</summary>
    public class ClientLibraryTests
    {
        /// <summary>
        /// The user who holds OWNER in OwnedPolicy, and the acting identity of every dialog, so the
        /// dialogs treat this address as the policy's owner.
        /// </summary>
        private const string Owner = "owner@example.test";

        public ClientLibraryTests()
        {
            Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", TestEnvironment.Email);
        }

        /// <summary>
        /// A one-user policy whose OWNER right the tests later expect to read back as FullControl.
        /// </summary>
        private static PermissionsPolicy OwnedPolicy()
        {
            var policy = new PermissionsPolicy();
            policy.PolicyTemplateUsers.Add(new PermissionsPolicyUser(Owner, new PermissionsPolicyUserRights(new PermissionsPolicyUserRight(EnterpriseRightsEnum.OWNER))));
            return policy;
        }

        [Fact]
        public void AdHocDialogTurnsTypedAddressesAndEveryoneIntoPolicyUsers()
        {
            PermissionsPolicy policy = OwnedPolicy();
            using (var form = new SetAdHocPermissionsForm(policy, new ApplicationContextIdentity(Owner, "Viewer")))
            {
                form.Show();
                // Addresses are split on semicolons. After OK, each becomes its own policy user,
                // and the asserts below look up the second one by its bare address.
                Ui.Field<TextBox>(form, "txtReadUsers").Text = "reader@example.test; second.reader@example.test";
                Ui.Field<TextBox>(form, "txtChangeUsers").Text = "editor@example.test";
                // The OK handler is called by name through reflection, not by clicking, so its
                // result is read from DialogResult.
                Ui.Call(form, "btnOK_Click");

                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(UserAccessLevel.Read, UserAccessLevel.GetAccessLevel(policy.PolicyTemplateUsers["second.reader@example.test"]));
            Assert.Equal(UserAccessLevel.Change, UserAccessLevel.GetAccessLevel(policy.PolicyTemplateUsers["editor@example.test"]));
            Assert.Equal(UserAccessLevel.FullControl, UserAccessLevel.GetAccessLevel(policy.PolicyTemplateUsers[Owner]));

            // A second dialog on the same policy starts from the users that the first one saved.
            using (var form = new SetAdHocPermissionsForm(policy, new ApplicationContextIdentity(Owner, "Viewer")))
            {
                form.Show();
                Button changeEveryone = Ui.Field<Button>(form, "btnAddChangeEveryone");
                // The first click puts Everyone in the Change box and adds ANYONE with Change at
                // once, before any OK. The second click undoes both: the typed address comes back
                // and ANYONE is gone, so looking it up throws.
                changeEveryone.PerformClick();
                Assert.Equal("Everyone", Ui.Field<TextBox>(form, "txtChangeUsers").Text);
                Assert.Equal(UserAccessLevel.Change, UserAccessLevel.GetAccessLevel(policy.PolicyTemplateUsers["ANYONE"]));
                changeEveryone.PerformClick();
                Assert.Equal("editor@example.test", Ui.Field<TextBox>(form, "txtChangeUsers").Text);
                Assert.Throws<Exception>(() => policy.PolicyTemplateUsers["ANYONE"]);

                // Read Everyone is left on, and the form is disposed without OK; ANYONE still
                // reads as Read below, so the button alone wrote the policy.
                Ui.Field<Button>(form, "btnAddReadEveryone").PerformClick();
                Assert.Equal("Everyone", Ui.Field<TextBox>(form, "txtReadUsers").Text);
            }
            Assert.Equal(UserAccessLevel.Read, UserAccessLevel.GetAccessLevel(policy.PolicyTemplateUsers["ANYONE"]));

            // "everyone" typed in lower case is the ANYONE principal; a policy's only Read user goes when the box is cleared.
            var typed = new PermissionsPolicy();
            typed.PolicyTemplateUsers.Add(new PermissionsPolicyUser("reader@example.test", new PermissionsPolicyUserRights(new PermissionsPolicyUserRight(EnterpriseRightsEnum.VIEW))));
            // Both passes edit the same policy: "everyone" replaces the only reader with ANYONE,
            // then an empty box removes that user, leaving none.
            foreach (string text in new[] { "everyone", "" })
            {
                using (var form = new SetAdHocPermissionsForm(typed, new ApplicationContextIdentity(Owner, "Viewer")))
                {
                    form.Show();
                    Ui.Field<TextBox>(form, "txtReadUsers").Text = text;
                    Ui.Field<Button>(form, "btnOK").PerformClick();
                }
                Assert.Equal(text == "" ? new string[0] : new[] { "ANYONE" }, typed.PolicyTemplateUsers.Select(u => u.UserId));
            }
        }

        [Fact]
        public void AdHocDialogRefusesAMalformedAddress()
        {
            PermissionsPolicy policy = OwnedPolicy();
            using (var form = new SetAdHocPermissionsForm(policy, new ApplicationContextIdentity(Owner, "Viewer")))
            {
                form.Show();
                Ui.Field<TextBox>(form, "txtReadUsers").Text = "reader at example";
                // The handler's message boxes are answered with OK, and their texts come back to
                // be searched for the validation message.
                var shown = Ui.Answering(DialogResult.OK, () => Ui.Call(form, "btnOK_Click"));

                Assert.Contains(shown, s => s.Contains("Email Addresses must be in the form of 'someone@example.com'"));
                // A malformed address keeps the dialog from closing with OK.
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                // No directory picker can be created here: choosing from the directory adds no one.
                Ui.Call(form, "btnAddReadUser_Click");
            }
            // Only the owner is left, so neither the malformed address nor the directory button
            // added a user.
            Assert.Single(policy.PolicyTemplateUsers);
            Assert.Throws<ArgumentException>(() => new ApplicationContextIdentity("", "Viewer"));
        }

        [Fact]
        public void MoreOptionsSetExpiryReaderRightsRequestAddressAndConnection()
        {
            // The inner method switches the thread culture to de-DE and then en-US; the finally
            // puts the saved culture back so that later code on this thread is unaffected.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try { MoreOptionsSetExpiryReaderRightsRequestAddressAndConnectionIn(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        private void MoreOptionsSetExpiryReaderRightsRequestAddressAndConnectionIn()
        {
            // Writing under German date order and reading back under en-US below shows that the
            // stored expiry string does not depend on the culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            PermissionsPolicy policy = OwnedPolicy();
            policy.PolicyTemplateUsers.Add(new PermissionsPolicyUser("reader@example.test", new PermissionsPolicyUserRights(new PermissionsPolicyUserRight(EnterpriseRightsEnum.VIEW))));
            using (var form = new SetAdHocMoreOptionsForm(policy, new ApplicationContextIdentity(Owner, "Viewer")))
            {
                form.Show();
                // Ten days ahead, so the UTC expiry checked later must fall between 9 and 11 days
                // from now.
                Ui.Field<DateTimePicker>(form, "dtpDocExpiration").Value = DateTime.Now.AddDays(10);
                Ui.Field<CheckBox>(form, "ckDocExpiresOn").Checked = true;
                Ui.Field<CheckBox>(form, "ckAllowCopyContent").Checked = true;
                Ui.Field<CheckBox>(form, "ckPrintContent").Checked = true;
                Ui.Field<CheckBox>(form, "ckProgrammaticAccess").Checked = true;
                Ui.Field<CheckBox>(form, "ckRequireConnection").Checked = true;
                Ui.Field<CheckBox>(form, "ckRequestAddtnlAccessFrom").Checked = true;
                Ui.Field<TextBox>(form, "txtRequestUrl").Text = "mailto:" + Owner;

                // The access level column: the reader becomes Change; the owner's own level and Custom are refused.
                DataGridView grid = Ui.Field<DataGridView>(form, "dgvUserAccessLevel");
                // Finds the grid row whose first cell is the user, fakes a committed combo-box
                // edit on that row with the level text, calls the handler, and returns the texts
                // of any messages it showed.
                Func<string, string, List<string>> choose = (user, level) =>
                {
                    int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == user).Index;
                    var cell = new DataGridViewComboBoxEditingControl { EditingControlRowIndex = row, EditingControlFormattedValue = level };
                    return Ui.Answering(DialogResult.OK, () => Ui.Call(form, "cbox_SelectionChangeCommitted", cell, EventArgs.Empty));
                };
                // No message: the reader becomes Change.
                Assert.Empty(choose("reader@example.test", UserAccessLevel.Change));
                // Changing the owner's own level is answered with a message form.
                Assert.Contains(choose(Owner, UserAccessLevel.Read), m => m.Contains("MessageBoxForm"));
                // Custom cannot be chosen and brings its own message.
                Assert.Contains(choose("reader@example.test", UserAccessLevel.Custom), m => m.Contains("You cannot change access level to 'Custom'"));
                Ui.Call(form, "btnOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // The expiry is read back on a machine with another date order.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // The fresh policy receives only the MSODFLTUSER string, so the date the picker shows
            // must come from parsing that string under en-US.
            var moved = OwnedPolicy();
            moved.ApplicationSpecificData["MSODFLTUSER"] = policy.ApplicationSpecificData["MSODFLTUSER"];
            using (var form = new SetAdHocMoreOptionsForm(moved, new ApplicationContextIdentity(Owner, "Viewer")))
            {
                form.Show();
                // Only the date parts are compared, after converting the stored expiry to local
                // time, because the picker holds local time.
                Assert.Equal(policy.ContentExpirationDate.ToLocalTime().Date, Ui.Field<DateTimePicker>(form, "dtpDocExpiration").Value.Date);
            }

            // The string begins with the rights from the four ticked boxes, in this order, and
            // ends with Z.
            Assert.StartsWith("VIEW,EXTRACT,PRINT,OBJMODEL,", policy.ApplicationSpecificData["MSODFLTUSER"]);
            Assert.EndsWith("Z", policy.ApplicationSpecificData["MSODFLTUSER"]);
            // NOLICCACHE set to "1" is what the ticked Require connection box leaves in the
            // policy.
            Assert.Equal("1", policy.ApplicationSpecificData["NOLICCACHE"]);
            Assert.Equal("mailto:" + Owner, policy.RightsRequestUrl);
            // The window of 9 to 11 days absorbs the time of day and the local-to-UTC shift.
            Assert.InRange(policy.ContentExpirationDate, DateTime.UtcNow.AddDays(9), DateTime.UtcNow.AddDays(11));
            // The owner's rights run until the expiry; the reader was made Change afterwards, with undated rights.
            Assert.Equal(policy.ContentExpirationDate, policy.PolicyTemplateUsers[Owner].ContentRights[0].DateUntil);
            Assert.Equal(UserAccessLevel.Change, UserAccessLevel.GetAccessLevel(policy.PolicyTemplateUsers["reader@example.test"]));
            Assert.Equal(UserAccessLevel.FullControl, UserAccessLevel.GetAccessLevel(policy.PolicyTemplateUsers[Owner]));
        }

        [Fact]
        public void AccessLevelsFollowTheRightsWithAndWithoutExpiry()
        {
            var user = new PermissionsPolicyUser("user@example.test", new PermissionsPolicyUserRights(new PermissionsPolicyUserRight(EnterpriseRightsEnum.PRINT)));
            // A lone PRINT right matches no named level, so it reads as Custom.
            Assert.Equal(UserAccessLevel.Custom, UserAccessLevel.GetAccessLevel(user));

            UserAccessLevel.SetAccessLevel(user, UserAccessLevel.Change);
            // Setting Change leaves exactly the CHANGE mask, with the earlier PRINT gone.
            Assert.Equal(EnterpriseRightsEnum.CHANGE, user.ContentRights.RightsMask);
            Assert.Equal(UserAccessLevel.Change, UserAccessLevel.GetAccessLevel(user));

            // Setting Custom changes nothing, so the mask stays CHANGE.
            UserAccessLevel.SetAccessLevel(user, UserAccessLevel.Custom);
            Assert.Equal(EnterpriseRightsEnum.CHANGE, user.ContentRights.RightsMask);

            UserAccessLevel.SetAccessLevel(user, UserAccessLevel.FullControl);
            Assert.Equal(UserAccessLevel.FullControl, UserAccessLevel.GetAccessLevel(user));

            // The VIEW right ended yesterday. Ignoring expiry, VIEW plus EXTRACT reads as Read;
            // with expiry applied, the level falls to Custom.
            var reader = new PermissionsPolicyUserRight(EnterpriseRightsEnum.VIEW) { DateUntil = DateTime.Now.AddDays(-1) };
            var expired = new PermissionsPolicyUser("late@example.test", new PermissionsPolicyUserRights(reader, new PermissionsPolicyUserRight(EnterpriseRightsEnum.EXTRACT)));
            Assert.Equal(UserAccessLevel.Read, UserAccessLevel.GetAccessLevelIgnoreExpiration(expired));
            Assert.Equal(UserAccessLevel.Custom, UserAccessLevel.GetAccessLevel(expired));
            // The string constructor refuses a level name such as "Read".
            Assert.Throws<ArgumentException>(() => new PermissionsPolicyUserRight("Read"));

            // The dialogs store end dates in UTC: a right's expiry does not follow the local time zone.
            string zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
                TimeZoneInfo.ClearCachedData();
                Assert.False(new PermissionsPolicyUserRight(EnterpriseRightsEnum.VIEW) { DateUntil = DateTime.UtcNow.AddHours(3) }.Expired);
                Environment.SetEnvironmentVariable("TZ", "America/New_York");
                TimeZoneInfo.ClearCachedData();
                Assert.True(new PermissionsPolicyUserRight(EnterpriseRightsEnum.VIEW) { DateUntil = DateTime.UtcNow.AddHours(-3) }.Expired);
            }
            finally
            {
                // The cache is cleared again after restoring TZ, so later code sees the original
                // zone.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        /// <summary>
        /// Builds a nickname-cache image: 12 zero bytes, then the row count, then for each row its
        /// property count, then each property as a type tag, an id, a zero int and an 8-byte value
        /// slot, then 12 zero bytes at the end. Strings and byte arrays keep the slot zero and
        /// follow it with their byte length and bytes. Rows are flat id/value pairs, so row.Length
        /// / 2 gives the property count; {EntryId, new byte[] {1}} writes count 1, tag 0x0102, the
        /// id, 0, 0L, length 1 and the byte 1.
        /// </summary>
        private static byte[] Nk2(params object[][] rows)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(new byte[12]);
            writer.Write(rows.Length);
            foreach (object[] row in rows)
            {
                writer.Write(row.Length / 2);
                for (int i = 0; i < row.Length; i += 2)
                {
                    // Ids arrive boxed as int, so they are unboxed to int before being narrowed to
                    // short.
                    short id = (short)(int)row[i];
                    if (row[i + 1] is string text)
                    {
                        writer.Write((short)0x001F); writer.Write(id); writer.Write(0); writer.Write(0L);
                        // UTF-16 with a terminating NUL, so "ab" writes a length of 6 and then 6
                        // bytes.
                        byte[] bytes = Encoding.Unicode.GetBytes(text + "\0");
                        writer.Write(bytes.Length); writer.Write(bytes);
                    }
                    else if (row[i + 1] is byte[] binary)
                    {
                        writer.Write((short)0x0102); writer.Write(id); writer.Write(0); writer.Write(0L);
                        writer.Write(binary.Length); writer.Write(binary);
                    }
                    else
                    {
                        // Any other value, such as Weight, goes as an int64 straight into the
                        // value slot, with no length.
                        writer.Write((short)0x0003); writer.Write(id); writer.Write(0); writer.Write(Convert.ToInt64(row[i + 1]));
                    }
                }
            }
            writer.Write(new byte[12]);
            return stream.ToArray();
        }

        [Fact]
        public void NicknameCacheIsSearchedByNameFirstNameAliasAndAddressHeaviestFirst()
        {
            const int EntryId = 0xFFF, DisplayName = 12289, AddressType = 12290, Email = 12291, Smtp = 0x39FE, Alias = 0x3A00, Weight = 24580;
            string config = TestEnvironment.NewFolder("config");
            // Pointing XDG_CONFIG_HOME at a new empty folder leaves no cache to load, so the
            // helper's constructor throws.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                Assert.Throws<NK2FileLoadingException>(() => new NK2Helper());

                string outlook = Path.Combine(config, "Microsoft", "Outlook");
                Directory.CreateDirectory(outlook);
                // The first row gives its address as an SMTP address type plus Email, the second
                // through the Smtp id, and the third through an EX address type.
                File.WriteAllBytes(Path.Combine(outlook, "Outlook.NK2"), Nk2(
                    new object[] { EntryId, new byte[] { 1 }, DisplayName, "Smith, Anna", AddressType, "SMTP", Email, "anna.smith@example.test", Alias, "asmith", Weight, 5 },
                    new object[] { EntryId, new byte[] { 2 }, DisplayName, "Bob Jones", Smtp, "bob@example.test", Alias, "bjones", Weight, 9 },
                    new object[] { EntryId, new byte[] { 3 }, DisplayName, "Annette Ray", AddressType, "EX", Email, "/o=example/cn=aray", Alias, "aray", Weight, 1 }));
                // An empty cache file under another name lies beside the real one; the searches
                // below still find the three rows.
                File.WriteAllBytes(Path.Combine(outlook, "other.nk2"), Nk2());

                var helper = new NK2Helper();
                // "Ann" matches "Smith, Anna" through the first name after the comma and "Annette
                // Ray" by the start of the name, heaviest first (5, then 1).
                Assert.Equal(new[] { "Smith, Anna", "Annette Ray" }, helper.Search("Ann").Select(r => r.DisplayName));
                // "bjo" finds Bob by the alias bjones, and "bob@" by the address given through the
                // Smtp id.
                Assert.Equal("Bob Jones", helper.Search("bjo").Single().DisplayName);
                Assert.Equal("Bob Jones", helper.Search("bob@").Single().DisplayName);
                // Annette's address has type EX, and its text is not searched, so it finds
                // nothing.
                Assert.Empty(helper.Search("/o=example"));
                // A blank query gives null rather than an empty result.
                Assert.Null(helper.Search(" "));
                // The results for "a" and "b" together, ordered by weight, come out as 9, 5, 1.
                Assert.Equal(new[] { "Bob Jones", "Smith, Anna", "Annette Ray" }, helper.Search("a").Concat(helper.Search("b")).Distinct().OrderByDescending(r => r.Weight).Select(r => r.DisplayName));
            }
            finally
            {
                // The finally sets XDG_CONFIG_HOME to the test root's config folder, not to
                // whatever it held before.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(TestEnvironment.Root, "config"));
            }
        }

        [Fact]
        public void IdentitySelectorTakesTheSingleIdentityAndItsDialogAddsAndRemoves()
        {
            var session = new IrmSession();
            // Leaves only the test address, so the selector has exactly one identity to take.
            foreach (IrmIdentity identity in session.Identities.GetIdentities(false))
            {
                if (identity.EmailIdentity != TestEnvironment.Email) session.Identities.RemoveIdentity(identity);
            }

            // With a single identity, AcquireProtectionIdentity returns it.
            IrmIdentity single = IrmIdentitySelector.AcquireProtectionIdentity(session.Identities);
            Assert.Equal(TestEnvironment.Email, single.EmailIdentity);

            var selector = new IrmIdentitySelector(session.Identities, session.Identities.GetIdentities());
            selector.Show();
            Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", "added@example.test");
            Ui.Call(selector, "OnAddIdentityClick");
            Assert.Equal(2, Ui.Field<ListBox>(selector, "_identitiesListBox").Items.Count);
            Assert.Contains(session.Identities.GetIdentities(), i => i.EmailIdentity == "added@example.test");

            // The last entry goes, then the only one left.
            ListBox list = Ui.Field<ListBox>(selector, "_identitiesListBox");
            // Index 1 is the added identity, the last entry in the list.
            list.SelectedIndex = 1;
            Ui.Field<Button>(selector, "_removeButton").PerformClick();
            Assert.Equal(TestEnvironment.Email, list.Items.Cast<IrmIdentity>().Single().EmailIdentity);
            Assert.DoesNotContain(session.Identities.GetIdentities(false), i => i.EmailIdentity == "added@example.test");
            list.SelectedIndex = 0;
            Ui.Field<Button>(selector, "_removeButton").PerformClick();
            Assert.Empty(list.Items);
            Assert.Null(selector.SelectedIdentity);
            // GetIdentities(false) does not activate an identity when there is none, so the store
            // is seen to be empty.
            Assert.Empty(session.Identities.GetIdentities(false));

            // The address is restored and one identity activated again, so the store is not left
            // empty.
            Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", TestEnvironment.Email);
            session.Identities.ActivateIdentity();
            selector.Close();

            // A failing removal is reported and the identity stays listed.
            using (var failing = new IrmIdentitySelector(new UnreachableIdentities(), session.Identities.GetIdentities()))
            {
                failing.Show();
                var shown = Ui.Answering(DialogResult.OK, () => Ui.Field<Button>(failing, "_removeButton").PerformClick());
                Assert.Contains(shown, s => s.Contains("Unable to remove user account credentials"));
                Assert.Single(Ui.Field<ListBox>(failing, "_identitiesListBox").Items);
            }
        }

        /// <summary>Identities whose server cannot be reached.</summary>
        private class UnreachableIdentities : IIrmSessionIdentities
        {
            public IrmIdentity ActivateIdentity() { throw new System.Runtime.InteropServices.COMException("No connection", unchecked((int)0x80041810)); }
            public void RemoveIdentity(IrmIdentity identity) { ActivateIdentity(); }
            public IrmIdentityCollection GetIdentities(bool activateOnNone) { return new IrmIdentityCollection(); }
        }

        [Fact]
        public void EventLogKeepsTheException()
        {
            // Writes through an instance bound to a source, and below through the static overload;
            // a source that does not exist makes the static call throw.
            using (var log = new ErmEventLog("Security.Tests"))
            {
                log.WriteException(new InvalidOperationException("written by the test"));
            }
            ErmEventLog.WriteException("Security.Tests", new InvalidOperationException("written statically"));
            Assert.Throws<Exception>(() => ErmEventLog.WriteException("No Such Source", new Exception()));

            // Reads the log named by EventLogName back and keeps only this source's entries, to
            // find both messages.
            using (var log = new EventLog(ErmEventLog.EventLogName))
            {
                var messages = log.Entries.Cast<EventLogEntry>().Where(e => e.Source == "Security.Tests").Select(e => e.Message).ToList();
                Assert.Contains(messages, m => m.Contains("written by the test"));
                Assert.Contains(messages, m => m.Contains("written statically"));
            }
        }

        [Fact]
        public void ConfigurationSwitchesAreReadAndWrittenInTheRegistry()
        {
            // Disabling the icon overlay is stored as 1 under IconOverlayDisabled in the common
            // key; enabling it reads back as Enabled.
            AdrmsConfig.IconOverlay = PropertyState.Disabled;
            AdrmsConfig.IconOverlayNetworkDrives = PropertyState.Enabled;
            Assert.Equal(PropertyState.Disabled, AdrmsConfig.IconOverlay);
            Assert.Equal(PropertyState.Enabled, AdrmsConfig.IconOverlayNetworkDrives);
            Assert.Equal(1, ErmConfig.CommonKey.Key.GetValue("IconOverlayDisabled"));
            AdrmsConfig.IconOverlay = PropertyState.Enabled;
            Assert.Equal(PropertyState.Enabled, AdrmsConfig.IconOverlay);

            // Enabling the trusted site stores 2 under "https"; setting Absent reads back as
            // Absent.
            ErmConfig.TrustedSiteKey.TrustedSite = PropertyState.Enabled;
            Assert.Equal(2, ErmConfig.TrustedSiteKey.Key.GetValue("https"));
            ErmConfig.TrustedSiteKey.TrustedSite = PropertyState.Absent;
            Assert.Equal(PropertyState.Absent, ErmConfig.TrustedSiteKey.TrustedSite);

            Assert.NotNull(ErmConfig.XpsViewerKey.Key);
            Assert.NotNull(ErmConfig.OfficeKey.Key);
            // The path ends in a fresh GUID, so it never exists; with both flags false, Key is
            // null rather than a created key.
            Assert.Null(new ErmRegistryKey(@"Software\SecurityTests\Missing" + Guid.NewGuid().ToString("N"), false, false).Key);
        }
    }
}
