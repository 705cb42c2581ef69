/*
 * Exercises the common library's content-protection API on PDF bytes through one IrmSession per
 * test, whose first identity is activated for the email placed in an environment variable. Content
 * is protected under XrML built from templates, from an ad hoc permissions policy, or from the
 * license returned by an earlier unprotect, and each test then unprotects it and checks bytes,
 * rights and policy details. Extra identities activated on the session are removed in finally
 * blocks, and registry values written under the current user are deleted again. The last tests
 * cover XrML principal parsing, a registry monitor that restores a value, and the volatile task
 * scheduler.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Intel.Security.Erm.Common.Client.UI.Forms.Permissions;
using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.Policy;
using Intel.Security.Erm.Common.RegistryMonitor;
using Intel.Security.Erm.Common.Scheduling;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests
{
    /// <summary>The common library on the rights-management stand-in, behind the trust check.</summary>
    public class CommonLibraryTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every fact, so each test starts with its
        /// own session.
        /// </summary>
        private readonly IrmSession _session;
        /// <summary>
        /// Activated in the constructor; later asserts expect it to carry TestEnvironment.Email and
        /// to be the owner of anything protected through ProtectWithTemplate.
        /// </summary>
        private readonly IrmIdentity _identity;

        public CommonLibraryTests()
        {
            // The variable is set before the session exists and before ActivateIdentity runs, so
            // the identity is activated with the test email already in place.
            Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", TestEnvironment.Email);
            _session = new IrmSession();
            _identity = _session.Identities.ActivateIdentity();
        }

        /// <summary>
        /// Takes the identity as a parameter rather than using _identity, so tests can unprotect as
        /// an account that has no rights or only expired ones; the format is always pdf.
        /// </summary>
        private UnprotectedStreamResult Unprotect(IContentStream protectedStream, IrmIdentity identity)
        {
            return _session.Protector.UnprotectStream(new IrmStreamProtectorParam(identity, protectedStream, "pdf"));
        }

        /// <summary>
        /// Copies the COM IStream to a uniquely named file under the test root and reads it back,
        /// so decrypted content can be compared byte for byte; the GUID in N form keeps repeated
        /// calls from writing to the same file.
        /// </summary>
        private static byte[] Read(System.Runtime.InteropServices.ComTypes.IStream stream)
        {
            string path = Path.Combine(TestEnvironment.Root, Guid.NewGuid().ToString("N"));
            ContentStream.WriteToFile(path, stream);
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Turns raw XrML into a policy and protects the two-page test PDF under _identity,
        /// returning only the protected stream for a later unprotect.
        /// </summary>
        private IContentStream ProtectWithTemplate(string xrml)
        {
            var policy = EnterpriseXrMLPolicy.CreateByXrML(xrml);
            var content = new ContentStream(new MemoryStream(TestEnvironment.Pdf(2)));
            return _session.Protector.ProtectStream(new IrmStreamPolicyProtectorParam(_identity, content, "pdf", policy)).ProtectedStream;
        }

        [Fact]
        public void OfficialTemplateFromTheLocalFolderProtectsAndUnprotects()
        {
            // The folder holds exactly one template, so Single() below fails if the policy list
            // picks up anything else from the configured path.
            string folder = TestEnvironment.NewFolder("templates");
            File.WriteAllText(Path.Combine(folder, "readers.xml"), TestEnvironment.Template("Readers", "ANYONE", "VIEW", "PRINT"));
            // The key is disposed before the lookup so the value is written when
            // CurrentLocalPolicyPath is read; the finally block removes it again.
            using (RegistryKey drm = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\16.0\Common\DRM"))
            {
                drm.SetValue("AdminTemplatePath", folder);
            }
            try
            {
                Assert.Equal(folder, IrmSessionPolicies.CurrentLocalPolicyPath);
                IEnterpriseXrMLPolicy template = IrmSessionPolicies.Policies.Single();
                Assert.Equal("Readers", template.PolicyIdentities[0].Name);

                var content = new ContentStream(new MemoryStream(TestEnvironment.Pdf(2)));
                ProtectedStreamResult protectedResult = _session.Protector.ProtectStream(
                    new IrmStreamPolicyProtectorParam(_identity, content, "pdf", template));
                // IsStreamProtected takes no identity, only the stream and its format.
                Assert.True(_session.Protector.IsStreamProtected(new IrmStreamProtectorParam(protectedResult.ProtectedStream, "pdf")));

                UnprotectedStreamResult result = Unprotect(protectedResult.ProtectedStream, _identity);
                Assert.Equal(TestEnvironment.Pdf(2), Read(result.Stream));
                // The rights include OWNER as well as the template's VIEW and PRINT, because the
                // protecting identity is the one that opens it.
                Assert.True(result.HasRights(EnterpriseRightsEnum.OWNER | EnterpriseRightsEnum.VIEW | EnterpriseRightsEnum.PRINT));
                Assert.True(result.PolicyInformation.IsOfficialTemplate);
                Assert.Equal("Readers", result.PolicyInformation.Name);
                // The Purpose entry from the template's application data must survive the round
                // trip into PolicyInformation.
                Assert.Equal("test", result.PolicyInformation.ApplicationSpecificData["Purpose"]);
            }
            finally
            {
                using (RegistryKey drm = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\16.0\Common\DRM"))
                {
                    // Passing false keeps DeleteValue from throwing if the value is already gone.
                    drm.DeleteValue("AdminTemplatePath", false);
                }
            }
        }

        [Fact]
        public void AdHocPolicyBecomesATemplateThatProtects()
        {
            // Expiry is 30 days ahead; the later comparison uses .Date on both sides, so only the
            // day must survive into the license.
            var policy = new PermissionsPolicy { RightsRequestUrl = "mailto:owner@example.test", ContentExpirationDate = DateTime.Now.AddDays(30) };
            policy.PolicyTemplateUsers.Add(new PermissionsPolicyUser("team@example.test", new PermissionsPolicyUserRights(
                new PermissionsPolicyUserRight(EnterpriseRightsEnum.VIEW), new PermissionsPolicyUserRight(EnterpriseRightsEnum.PRINT))));
            // The NOLICCACHE entry is expected to be copied unchanged into the template's
            // ApplicationSpecificData.
            policy.ApplicationSpecificData["NOLICCACHE"] = "1";

            IEnterpriseXrMLPolicy template = _session.Policies.CreateXrMLPolicyTemplate(_identity, policy);
            // A template built from an ad hoc policy must still get a non-empty unique identifier.
            Assert.False(string.IsNullOrEmpty(template.PolicyUniqueIdentifier));
            Assert.Equal("1", template.ApplicationSpecificData["NOLICCACHE"]);

            // The ad hoc template is protected from its XrML like any other, but the result must
            // report IsOfficialTemplate as false and keep the policy's request URL.
            UnprotectedStreamResult result = Unprotect(ProtectWithTemplate(template.XrML), _identity);
            IEnterprisePolicyUser team = result.PolicyUsers["team@example.test"];
            Assert.True(team.HasRights(EnterpriseRightsEnum.VIEW | EnterpriseRightsEnum.PRINT));
            Assert.Equal(policy.ContentExpirationDate.Date, team.ContentRights[0].DateUntil.Date);
            Assert.False(result.PolicyInformation.IsOfficialTemplate);
            Assert.Equal("mailto:owner@example.test", result.PolicyInformation.RightsRequestUrl);
        }

        [Fact]
        public void LicenseOfAnUnprotectReprotectsUnderTheSamePolicy()
        {
            // The first protect grants VIEW and EDIT to one named account under the template name
            // Team.
            IContentStream first = ProtectWithTemplate(TestEnvironment.Template("Team", "team@example.test", "VIEW", "EDIT"));
            UnprotectedStreamResult opened = Unprotect(first, _identity);

            // New content of three pages replaces the two-page original, so the reopened bytes
            // prove the license path really wrote fresh content.
            var edited = new ContentStream(new MemoryStream(TestEnvironment.Pdf(3)));
            // Protecting with the earlier license instead of a policy must carry over the template
            // name and the named account's rights unchanged.
            IContentStream second = _session.Protector.ProtectStream(
                new IrmStreamLicenseProtectorParam(_identity, edited, "pdf", opened.License)).ProtectedStream;

            UnprotectedStreamResult reopened = Unprotect(second, _identity);
            Assert.Equal(TestEnvironment.Pdf(3), Read(reopened.Stream));
            Assert.True(reopened.PolicyUsers["team@example.test"].HasRights(EnterpriseRightsEnum.VIEW | EnterpriseRightsEnum.EDIT));
            Assert.Equal("Team", reopened.PolicyInformation.Name);
        }

        [Fact]
        public void FileIsProtectedAndUnprotectedInPlace()
        {
            string file = TestEnvironment.WritePdf(TestEnvironment.NewFolder("inplace"), "report.pdf", 1);
            using (var manager = new ProtectionManager())
            {
                manager.Identity = _identity;
                manager.ProtectFile(file, EnterpriseXrMLPolicy.CreateByXrML(TestEnvironment.Template("Team", "ANYONE", "VIEW")));
                Assert.True(manager.IsFileProtected(file));
                Assert.Throws<RightsManagementException>(() =>
                    manager.ProtectFile(file, EnterpriseXrMLPolicy.CreateByXrML(TestEnvironment.Template("Team", "ANYONE", "VIEW"))));

                UnprotectedFileResult result = manager.UnprotectFile(file, EnterpriseRightsEnum.VIEW);
                Assert.Equal(file, result.FileName);
                Assert.Equal(TestEnvironment.Pdf(1), File.ReadAllBytes(file));
                Assert.Equal("distribution", new Uri(manager.GetServiceLocation(IRMSERVICE_TYPE.SERVICE_TYPE_DISTRIBUTION)).Segments.Last());
            }
        }

        [Fact]
        public void IdentitiesAreActivatedListedAndRemoved()
        {
            // A second account joins the same session; both emails must then appear in
            // GetIdentities.
            IrmIdentity other = TestEnvironment.Activate(_session, "second@example.test");
            Assert.False(other.Expired);
            Assert.Equal("second@example.test", other.EmailIdentity);
            Assert.Contains(_session.Identities.GetIdentities(), i => i.EmailIdentity == TestEnvironment.Email);
            Assert.Contains(_session.Identities.GetIdentities(), i => i.EmailIdentity == "second@example.test");
            // Only the last URI segment of the licensor location is checked, so the host and the
            // rest of the path are free.
            Assert.Equal("licensing", new Uri(_session.GetServiceLocation(IRMSERVICE_TYPE.SERVICE_TYPE_CLIENTLICENSOR)).Segments.Last());

            // Sessions share the client: one that takes back its identity after another session used its own protects under it.
            ProtectWithTemplate(TestEnvironment.Template("Mine", "ANYONE", "VIEW"));
            // The other session protects under the second identity; afterwards the next protect
            // through _session must still own its content as the test email.
            var otherSession = new IrmSession();
            otherSession.Protector.ProtectStream(new IrmStreamPolicyProtectorParam(other, new ContentStream(new MemoryStream(TestEnvironment.Pdf(1))), "pdf",
                EnterpriseXrMLPolicy.CreateByXrML(TestEnvironment.Template("Theirs", "ANYONE", "VIEW"))));
            UnprotectedStreamResult mine = Unprotect(ProtectWithTemplate(TestEnvironment.Template("Mine", "ANYONE", "VIEW")), _identity);
            Assert.True(mine.PolicyUsers[TestEnvironment.Email].HasRights(EnterpriseRightsEnum.OWNER));
            // The absent email makes the PolicyUsers indexer throw; Assert.Throws<Exception>
            // matches only that exact type, not a subclass.
            Assert.Throws<Exception>(() => mine.PolicyUsers["second@example.test"]);

            // Removing the identity must take it out of GetIdentities as well.
            _session.Identities.RemoveIdentity(other);
            Assert.DoesNotContain(_session.Identities.GetIdentities(), i => i.EmailIdentity == "second@example.test");
        }

        [Fact]
        public void UserWithoutRightsGetsNoContentButTheRequestAddress()
        {
            // Only one named account gets VIEW, so the stranger activated next has no grant at
            // all.
            IContentStream protectedStream = ProtectWithTemplate(TestEnvironment.Template("Private", "someone@example.test", "VIEW"));
            IrmIdentity stranger = TestEnvironment.Activate(_session, "stranger@example.test");
            try
            {
                // With no rights the unprotect does not throw: it returns a null stream, but the
                // policy's request address can still be read.
                UnprotectedStreamResult result = Unprotect(protectedStream, stranger);
                Assert.Null(result.Stream);
                Assert.False(result.HasRights(EnterpriseRightsEnum.VIEW));
                Assert.Equal("mailto:owner@example.test", result.PolicyInformation.RightsRequestUrl);
            }
            finally
            {
                // Removed in finally so the added identity does not remain in the session's list
                // after a failed assert.
                _session.Identities.RemoveIdentity(stranger);
            }
        }

        [Fact]
        public void ExpiredRightGivesNoContent()
        {
            // The VIEW grant to ANYONE ends at a fixed date in the past, so the grant is present
            // but no longer valid.
            IContentStream protectedStream = ProtectWithTemplate(TestEnvironment.ExpiringTemplate("Old", "ANYONE", "2001-01-01T00:00:00", "VIEW"));
            IrmIdentity reader = TestEnvironment.Activate(_session, "late@example.test");
            try
            {
                UnprotectedStreamResult result = Unprotect(protectedStream, reader);
                Assert.Null(result.Stream);
                // The ANYONE grant is looked up in PolicyUsers under the reader's own email.
                IEnterprisePolicyUser user = result.PolicyUsers["late@example.test"];
                // HasRightsIgnoreExpiration sees the grant while HasRights rejects it, which is
                // why the stream is null.
                Assert.True(user.HasRightsIgnoreExpiration(EnterpriseRightsEnum.VIEW));
                Assert.False(user.HasRights(EnterpriseRightsEnum.VIEW));
            }
            finally
            {
                _session.Identities.RemoveIdentity(reader);
            }
        }

        [Fact]
        public void PlainAndEmptyContentAreRefusedWithTheirCodes()
        {
            var plain = new ContentStream(new MemoryStream(TestEnvironment.Pdf(1)));
            // Unprotected bytes are reported as not protected, and trying to unprotect them throws
            // a COMException that RightsManagementException maps to a readable message.
            Assert.False(_session.Protector.IsStreamProtected(new IrmStreamProtectorParam(plain, "pdf")));
            var notProtected = Assert.Throws<COMException>(() => Unprotect(plain, _identity));
            Assert.Equal("File is not protected", new RightsManagementException(notProtected).Message);

            // A zero-length stream throws too; its mapped message and Error type differ from the
            // not-protected case.
            var empty = Assert.Throws<COMException>(() => Unprotect(new ContentStream(new MemoryStream()), _identity));
            var mapped = new RightsManagementException(empty);
            Assert.Equal("Invalid or empty (zero byte) file", mapped.Message);
            Assert.Equal(RightsManagementExceptionType.Error, mapped.ExceptionType);
            // UnprotectInsufficientRightsException carries its own fixed message with no code.
            Assert.Equal("Insufficient privileges", new UnprotectInsufficientRightsException().Message);
            // unchecked is needed because the constant exceeds int.MaxValue; a code without a
            // mapped message yields the generic text with the code printed in hexadecimal.
            Assert.Equal("Unknown error occurred: 0x80040000", new RightsManagementException(unchecked((int)0x80040000)).Message);
        }

        [Fact]
        public void LicenseXrMLKeepsIssuedAndFederationPrincipalsApart()
        {
            var doc = new System.Xml.XmlDocument();
            // One PRINCIPAL under ISSUEDPRINCIPALS and two under FEDERATIONPRINCIPALS must end up
            // in separate collections, counted 1 and 2.
            doc.LoadXml("<XrML><BODY type=\"LICENSE\"><ISSUEDPRINCIPALS><PRINCIPAL internal-id=\"1\"/></ISSUEDPRINCIPALS>"
                + "<FEDERATIONPRINCIPALS><PRINCIPAL internal-id=\"2\"/><PRINCIPAL internal-id=\"3\"/></FEDERATIONPRINCIPALS></BODY></XrML>");
            var license = new XrML(doc);
            Assert.Single(license.IssuedPrincipals);
            Assert.Equal(2, license.FederationPrincipals.Count);
        }

        [Fact]
        public void WatchedRegistryValueIsSetBackAfterAChange()
        {
            // A GUID in the subkey name keeps runs from sharing or inheriting each other's keys.
            string subKey = @"Software\SecurityTests\Watch" + Guid.NewGuid().ToString("N");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(subKey))
            {
                key.SetValue("Mode", "on");
            }
            // The monitor watches Mode under the current user's subkey and is expected to write on
            // back whenever it changes.
            var worker = new RegMonResetNameValue(RegMonRootKey.RK_HKCU, subKey, "Mode", "on");
            // Started only after the value exists, so the change below is the first one it sees.
            worker.StartMonitor();
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey, true))
                {
                    key.SetValue("Mode", "off");
                }
                string value = null;
                // Polls up to 50 times at 100 ms, about five seconds in all, and stops as soon as
                // the monitor has restored the value.
                for (int i = 0; i < 50 && value != "on"; i++)
                {
                    Thread.Sleep(100);
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey))
                    {
                        value = (string)key.GetValue("Mode");
                    }
                }
                Assert.Equal("on", value);
            }
            finally
            {
                // The monitor is stopped before the subkey tree is deleted.
                worker.StopMonitor();
                Registry.CurrentUser.DeleteSubKeyTree(subKey);
            }
        }

        [Fact]
        public void ScheduledTaskRunsAndRemovedTaskDoesNot()
        {
            var ran = new ManualResetEventSlim();
            bool removedRan = false;
            // The 150 ms task is removed before it is due; Remove returns true for a task still
            // pending, and its flag must stay false.
            VolatileTimerTask removed = VolatileTaskScheduler.Add(150d, () => removedRan = true);
            // The 300 ms task sets the event that the test waits on.
            VolatileTaskScheduler.Add(300d, () => ran.Set());
            Assert.True(VolatileTaskScheduler.Remove(removed));
            // Two tasks share one absolute due time about 200 ms ahead; both must complete, so
            // equal times do not replace each other.
            DateTime at = DateTime.Now.AddMilliseconds(200);
            VolatileTimerTask first = VolatileTaskScheduler.Add(at, () => { });
            VolatileTimerTask second = VolatileTaskScheduler.Add(at, () => { });

            // Waiting up to 5000 ms leaves wide margin over the 300 ms delay.
            Assert.True(ran.Wait(5000));
            Assert.False(removedRan);
            Assert.True(SpinWait.SpinUntil(() => first.Completed && second.Completed, 5000));
            // A due time a minute in the past is refused with InvalidOperationException instead of
            // being run at once.
            Assert.Throws<InvalidOperationException>(() => VolatileTaskScheduler.Add(DateTime.Now.AddMinutes(-1), () => { }));
        }
    }
}
