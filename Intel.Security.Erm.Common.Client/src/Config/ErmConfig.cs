/*
 * Wraps per-user DRM configuration in a registry key class for the browser zone entry, helpers
 * that build, create and empty the per-user DRM folders, and a static facade. ErmTrustedSiteKey
 * relies on its ErmRegistryKey base to open the key and expose it as Key. ErmConfig builds a new
 * key object on every property read, always writable and created if absent, and forwards the
 * folder calls to ErmDirectories.
 */
using System;
using Intel.Security.Erm.Common.Client;

namespace Intel.Security.Erm.Common.Client.Config
{
    public class ErmTrustedSiteKey : ErmRegistryKey
    {
        // Constructor
        public ErmTrustedSiteKey(bool writable, bool createIfAbsent)
            : base(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\intel.com\adrms", writable, createIfAbsent)
        {
            // Throwing here lets every member use Key without a null check.
            if (this.Key == null)
            {
                throw new Exception("failed to open or create the Browser Trusted Site registry key");
            }
        }

        public PropertyState TrustedSite
        {
            get 
            {
                // Three states: a missing value gives Absent, 2 gives Enabled, and any other
                // number, such as 0 or 4, gives Disabled.
                int value = (int)Key.GetValue("https", -1);
                if (value == -1)
                {
                    return PropertyState.Absent;
                }
                return (value == 2) ? PropertyState.Enabled : PropertyState.Disabled;
            }
            set
            {
                // Disabled keeps site at 0, so only Enabled writes 2. Writing needs the key opened
                // as writable.
                int site = 0;
                if (value == PropertyState.Absent)
                {
                    Key.DeleteValue("https", false);
                }
                else
                {
                    if (value == PropertyState.Enabled)
                    {
                        site = 2;
                    }
                    // RegistryKey.SetValue with an int stores a DWORD.
                    Key.SetValue("https", site);
                }
            }
        }
    }

    public class ErmDirectories
    {        
        // Template Path = %USERPROFILE%\Local Settings\Application Data\Microsoft\DRM\Templates
        public static string GetTemplatePath()
        {
            // Same folder logic as the private helpers in AdrmsConfig, returned unexpanded.
            return @System.IO.Path.Combine(GetUserDrmPath(), "Templates");
        }

        public static string GetUserDrmPath()
        {
            // check if LocalAppData is defined
            string PATH_BASE;
            // An undefined LocalAppData stays as its literal token after expansion, which selects
            // the older profile path.
            if (Environment.ExpandEnvironmentVariables(@"%LocalAppData%") == @"%LocalAppData%")
            {
            PATH_BASE = @"%userprofile%\Local Settings\Application Data";
            }
            else
            {
                PATH_BASE = @"%LocalAppData%";
            }

            return @PATH_BASE + @"\Microsoft\DRM";
        }

        public static void CreateUserDrmDirectory()
        {
            string AppDataDir = Environment.ExpandEnvironmentVariables(GetUserDrmPath());
            string TemplateDir = Environment.ExpandEnvironmentVariables(GetTemplatePath());
            if (!System.IO.Directory.Exists(AppDataDir))
            { 
                System.IO.Directory.CreateDirectory(AppDataDir); 
            }
            if (!System.IO.Directory.Exists(TemplateDir))
            {
                System.IO.Directory.CreateDirectory(TemplateDir);
            }
        }

        public static void DeleteUserDrmDirectory()
        {
            string appdata_dir = Environment.ExpandEnvironmentVariables(GetUserDrmPath());
            // DeleteDirectory checks that the folder exists, then deletes its files and subfolders
            // but keeps the folder itself.
            DeleteDirectory(appdata_dir);
        }

        private static void DeleteDirectory(string path)
        {
            if (System.IO.Directory.Exists(path))
            {
                foreach (string pfile in System.IO.Directory.GetFiles(path))
                {
                    // clear the read-only flag before deleting
                    System.IO.FileAttributes fa = System.IO.File.GetAttributes(pfile);
                    if ((fa & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                    {
                        System.IO.File.SetAttributes(pfile, System.IO.FileAttributes.Archive);
                    }
                    System.IO.File.Delete(pfile);
                }

                foreach (string dir in System.IO.Directory.GetDirectories(path))
                {
                    // The subfolder must be emptied first because this Directory.Delete overload
                    // does not delete recursively.
                    DeleteDirectory(dir);
                    System.IO.Directory.Delete(dir);
                }
            }
        }

    }

    public class ErmConfig
    {
        /// <summary>
        /// Each read constructs a new object that opens the key again, writable and created if
        /// absent.
        /// </summary>
        public static ErmXpsViewerDrmKey XpsViewerKey
        {
            get { return new ErmXpsViewerDrmKey(true, true); }
        }
        public static ErmCommonKey CommonKey
        {
            get { return new ErmCommonKey(true, true); }
        }
        public static ErmOfficeKey OfficeKey
        {
            get { return new ErmOfficeKey(true, true); }
        }
        public static ErmTrustedSiteKey TrustedSiteKey
        {
            get { return new ErmTrustedSiteKey(true, true); }
        }

        public static void DeleteUserDrmDirectory()
        {
            ErmDirectories.DeleteUserDrmDirectory();
        }

        public static void CreateUserDrmDirectory()
        {
            ErmDirectories.CreateUserDrmDirectory();
        }
    }
}
