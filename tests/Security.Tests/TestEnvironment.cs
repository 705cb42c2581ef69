/*
 * Sets up a separate folder for each test run and builds the documents the tests use. The static
 * constructor runs once, before any member is first used. It creates Root and points the data,
 * config, local application data and event log locations into it through environment variables. It
 * also sets the account email variable and creates a registry key under the current user. Tests
 * then take fresh subfolders from NewFolder, write small PDFs with Pdf or WritePdf, and build
 * rights template XML with Template or ExpiringTemplate.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// Points the user's data folders and the stand-in's account at a folder of this test run, and
    /// makes the small documents the tests use.
    /// </summary>
    internal static class TestEnvironment
    {
        /// <summary>
        /// The default account; Activate puts the email variable back to this value after each
        /// switch.
        /// </summary>
        public static readonly string Email = "reader@example.test";
        /// <summary>
        /// A new GUID in "N" form (32 hex digits, no hyphens) names the folder, so two runs never
        /// share files. Static field initializers run before the static constructor body that uses
        /// Root.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment()
        {
            // The variables below only name paths under Root and create nothing. They affect this
            // process and any child process started later, such as the one Run in ViewerTests
            // starts.
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            Environment.SetEnvironmentVariable("LocalAppData", Path.Combine(Root, "local"));
            Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", Email);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Root, "eventlog"));
            // An Office version, as the configuration reads it once per process.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\16.0\Common\DRM").Close();
        }

        /// <summary>Activates another account on this machine, as the stand-in's setting names it.</summary>
        public static Intel.Security.Erm.Common.ContentProtection.Policy.IrmIdentity Activate(Intel.Security.Erm.Common.ContentProtection.IrmSession session, string email)
        {
            // The finally block restores the default email even if ActivateIdentity throws, so
            // later tests still see Email.
            Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", email);
            try
            {
                return session.Identities.ActivateIdentity();
            }
            finally
            {
                Environment.SetEnvironmentVariable("CONTENT_PROTECTION_STANDIN_EMAIL", Email);
            }
        }

        public static string NewFolder(string name)
        {
            // The first eight hex digits keep repeated names apart, e.g. "viewer" becomes
            // "viewer-1a2b3c4d" for each test instance.
            string folder = Path.Combine(Root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A PDF of the given number of pages.</summary>
        public static byte[] Pdf(int pages)
        {
            // Object 1 is the catalog pointing at the page tree, object 2, so pages are numbered
            // from 3.
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n");
            StringBuilder kids = new StringBuilder();
            // For pages = 2 the kids read "3 0 R 4 0 R " and Count is 2. For pages = 0 Kids is
            // empty and Count is 0.
            for (int i = 0; i < pages; i++)
            {
                kids.AppendFormat("{0} 0 R ", i + 3);
                pdf.AppendFormat("{0} 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] >> endobj\n", i + 3);
            }
            pdf.AppendFormat("2 0 obj << /Type /Pages /Kids [{0}] /Count {1} >> endobj\ntrailer << /Root 1 0 R >>\n%%EOF\n", kids, pages);
            // The output depends only on the page count, so tests can compare a saved file byte
            // for byte with Pdf(n).
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        public static string WritePdf(string folder, string name, int pages)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, Pdf(pages));
            return path;
        }

        /// <summary>An official rights template granting the given principal the given rights.</summary>
        public static string Template(string name, string principal, params string[] rights)
        {
            return ExpiringTemplate(name, principal, null, rights);
        }

        /// <summary>An official rights template whose rights end at the given time (yyyy-MM-ddTHH:mm:ss) when one is given.</summary>
        public static string ExpiringTemplate(string name, string principal, string until, params string[] rights)
        {
            // With no end time the rights carry only the principal condition. With one, every
            // right gets the same window, starting at a fixed time.
            string range = until == null ? "" : "<RANGETIME><FROM>2000-01-01T00:00:00</FROM><UNTIL>" + until + "</UNTIL></RANGETIME>";
            StringBuilder list = new StringBuilder();
            foreach (string right in rights)
            {
                // Each right and the principal are inserted verbatim without XML escaping, so they
                // must be XML-safe text.
                list.AppendFormat("<RIGHT name=\"{0}\"><CONDITIONLIST><ACCESS><PRINCIPAL internal-id=\"1\"><OBJECT type=\"Group-Identity\"><NAME>{1}</NAME></OBJECT></PRINCIPAL></ACCESS>{2}</CONDITIONLIST></RIGHT>", right, principal, range);
            }
            // Every call gets a new uppercase GUID in braces as the template ID, so two templates
            // with the same name still differ. With no rights the rights list is empty.
            return "<XrML><BODY type=\"Microsoft Official Rights Template\"><DESCRIPTOR><OBJECT><ID type=\"MS-GUID\">{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}</ID>"
                + "<NAME>LCID 1033:NAME " + name + ":DESCRIPTION " + name + " for the test;</NAME></OBJECT></DESCRIPTOR>"
                + "<DISTRIBUTIONPOINT><OBJECT><ADDRESS type=\"URL\">mailto:owner@example.test</ADDRESS></OBJECT></DISTRIBUTIONPOINT>"
                + "<WORK><RIGHTSGROUP name=\"Main-Rights\"><RIGHTSLIST>" + list + "</RIGHTSLIST></RIGHTSGROUP></WORK>"
                + "<AUTHENTICATEDDATA id=\"APPSPECIFIC\" name=\"Purpose\">test</AUTHENTICATEDDATA></BODY></XrML>";
        }
    }
}
