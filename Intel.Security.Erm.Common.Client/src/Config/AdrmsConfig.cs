/*
 * Reads and writes per-user settings under HKEY_CURRENT_USER that switch Office rights management,
 * Passport certification, the DRM admin template path, a browser zone entry and the icon overlay
 * options, and creates or empties the per-user DRM folder on disk. The static constructor runs
 * once before any member is used and fills the list of Office version keys. Every Office-related
 * property loops over that list, so it reads and writes nothing when the list is empty. Getters
 * open keys through Registry.CurrentUser with relative paths, while most setters call
 * Registry.SetValue with the HKEY_CURRENT_USER paths, so each relative and full constant pair must
 * name the same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Intel.Security.Erm.Common.Client;

namespace Intel.Security.Erm.Common.Client.Config
{
    public class AdrmsConfig
    {
        /// <summary>
        /// Filled only by the static constructor with relative Office version key paths, such as
        /// "Software\Microsoft\Office\16.0", and read by every Office-related property below.
        /// </summary>
        public static List<string> USER_OFFICE_VERSION_REGISTRYPATH = new List<String>();
        public static string USER_OFFICE_REGISTRYPATH = @"Software\Microsoft\Office";
        public static string HKCU_USER_OFFICE_REGISTRYPATH = @"HKEY_CURRENT_USER\Software\Microsoft\Office";

        /// <summary>
        /// The {0} slot takes one entry of the version list, so "Software\Microsoft\Office\16.0"
        /// becomes "Software\Microsoft\Office\16.0\Common\DRM".
        /// </summary>
        public static string DRM_REGISTRYPATH_FORMAT = @"{0}\Common\DRM";
        public static string HKCU_DRM_REGISTRYPATH_FORMAT = @"HKEY_CURRENT_USER\{0}\Common\DRM";
        public static string ZONE_PATH = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\intel.com\adrms";
        public static string HKCU_ZONE_PATH = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\intel.com\adrms";

        public static string XPS_REGPATH = @"Software\Microsoft\XPSViewer\Common\DRM";
        public static string HKCU_XPS_REGPATH = @"HKEY_CURRENT_USER\Software\Microsoft\XPSViewer\Common\DRM";
       
        public static String ICONOVERLAY_REGPATH = @"Software\Intel\Security\ERM\Common";
        public static String HKCU_ICONOVERLAY_REGPATH = @"HKEY_CURRENT_USER\Software\Intel\Security\ERM\Common";

        /// <summary>
        /// True only when the static constructor found at least one Office version key.
        /// </summary>
        public static bool OfficeInstalled
        {
            get
            {
                return (USER_OFFICE_VERSION_REGISTRYPATH.Count > 0);
            }
        }

        /// <summary>
        /// When the Office key is missing, the list stays empty and OfficeInstalled is false.
        /// </summary>
        static AdrmsConfig()
        { 
            RegistryKey officePath = Registry.CurrentUser.OpenSubKey(USER_OFFICE_REGISTRYPATH);
            if (officePath != null)
            {
                using (officePath)
                {
                    foreach (String subkeyname in officePath.GetSubKeyNames())
                    {
                        float versionNumber = 0;
                        // Only subkeys whose names parse as numbers above 8 are kept: "16.0" gives
                        // 16 and is added, "8.0" gives 8 and is skipped, and a name such as
                        // "Common" fails to parse and is skipped.
                        if (float.TryParse(subkeyname, out versionNumber) && versionNumber > 8)
                        {
                            USER_OFFICE_VERSION_REGISTRYPATH.Add(USER_OFFICE_REGISTRYPATH + @"\" + subkeyname);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A missing key or value counts as 0 and gives Enabled, and any nonzero flag gives
        /// Disabled.
        /// </summary>
        public static PropertyState IconOverlay
        {
            get
            {
                int iconOverlayDisabled = 0;
                RegistryKey commonKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ICONOVERLAY_REGPATH);
                if (commonKey != null)
                {
                    using (commonKey)
                    {
                        // The value is cast to int, so a value stored under another registry type
                        // throws InvalidCastException.
                        iconOverlayDisabled = (int)commonKey.GetValue("IconOverlayDisabled", 0);
                    }
                }

                if (iconOverlayDisabled != 0)
                {
                    return PropertyState.Disabled;
                }
                return PropertyState.Enabled;
            }
            set
            {
                // Disabled writes 1 and any other state writes 0. Registry.SetValue creates the
                // key if it is missing.
                int iconOverlayDisabled = (value != PropertyState.Disabled) ? 0 : 1;
                Microsoft.Win32.Registry.SetValue(HKCU_ICONOVERLAY_REGPATH, "IconOverlayDisabled", iconOverlayDisabled, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Same 0/1 flag pattern as IconOverlay. A nonzero IconOverlayExcludeNetworkDrives reads as
        /// Disabled.
        /// </summary>
        public static PropertyState IconOverlayNetworkDrives
        {
            get
            {
                int iconOverlayExcludeNetworkDrives = 0;
                RegistryKey commonKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ICONOVERLAY_REGPATH);
                if (commonKey != null)
                {
                    using (commonKey)
                    {
                        iconOverlayExcludeNetworkDrives = (int)commonKey.GetValue("IconOverlayExcludeNetworkDrives", 0);
                    }
                }

                if (iconOverlayExcludeNetworkDrives != 0)
                {
                    return PropertyState.Disabled;
                }
                return PropertyState.Enabled;
            }
            set
            {
                int iconOverlayExcludeNetworkDrives = (value != PropertyState.Disabled) ? 0 : 1;
                Microsoft.Win32.Registry.SetValue(HKCU_ICONOVERLAY_REGPATH, "IconOverlayExcludeNetworkDrives", iconOverlayExcludeNetworkDrives, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Returns Disabled as soon as any Office version has Disable equal to 1. An empty version
        /// list gives Enabled.
        /// </summary>
        public static PropertyState RightsManagement
        {
            get
            {
                int disable = 0;
                RegistryKey officeDrmKey;
                foreach (String officeRegistryPath in USER_OFFICE_VERSION_REGISTRYPATH)
                {
                    officeDrmKey = Registry.CurrentUser.OpenSubKey(String.Format(DRM_REGISTRYPATH_FORMAT, officeRegistryPath));
                    if (officeDrmKey != null)
                    {
                        using (officeDrmKey)
                        {
                            // disable is not reset between versions, so when a version's DRM key
                            // is missing, the previous version's value is checked again.
                            disable = (int)officeDrmKey.GetValue("Disable", 0);
                        }
                    }
                    if ( disable == 1 )
                    {
                        return PropertyState.Disabled;
                    }
                }

                // Reached only when no version read exactly 1. A different nonzero value left from
                // the last read, such as 2, still gives Disabled.
                if (disable != 0)
                {
                    return PropertyState.Disabled;
                }
                return PropertyState.Enabled;
            }
            set
            {
                // The same flag is written to the DRM key of every listed version, and nothing is
                // written when the list is empty.
                int disable = (value != PropertyState.Disabled) ? 0 : 1;
                foreach (String officeRegistryPath in USER_OFFICE_VERSION_REGISTRYPATH)
                {
                    Microsoft.Win32.Registry.SetValue(String.Format(HKCU_DRM_REGISTRYPATH_FORMAT, officeRegistryPath), "Disable", disable, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// The short-circuit is reversed compared with RightsManagement: Enabled as soon as any
        /// version yields 0, so Disabled needs every version to yield nonzero. An empty list gives
        /// Enabled.
        /// </summary>
        public static PropertyState PassportCertification
        {
            get
            {
                int disable = 0;
                RegistryKey officeDrmKey;
                foreach (String officeRegistryPath in USER_OFFICE_VERSION_REGISTRYPATH)
                {
                    officeDrmKey = Registry.CurrentUser.OpenSubKey(String.Format(DRM_REGISTRYPATH_FORMAT, officeRegistryPath));
                    if (officeDrmKey != null)
                    {
                        using (officeDrmKey)
                        {
                            disable = (int)officeDrmKey.GetValue("DisablePassportCertification", 0);
                        }
                    }
                    // On the first version a missing key leaves disable at 0, which already
                    // returns Enabled.
                    if ( disable == 0 )
                    {
                        return PropertyState.Enabled;
                    }
                }

                if (disable != 0)
                {
                    return PropertyState.Disabled;
                }
                return PropertyState.Enabled;
            }
            set
            {
                int disable = (value != PropertyState.Disabled) ? 0 : 1;
                foreach (String officeRegistryPath in USER_OFFICE_VERSION_REGISTRYPATH)
                {
                    Microsoft.Win32.Registry.SetValue(String.Format(HKCU_DRM_REGISTRYPATH_FORMAT, officeRegistryPath), "DisablePassportCertification", disable, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// Any value other than -1 reads as Enabled, not only the 2 that the setter writes.
        /// </summary>
        public static PropertyState TrustedSite
        {
            get
            {
                try
                {
                    // Registry.GetValue returns the -1 default when the value is missing but null
                    // when the key is missing. Casting null to int throws, and the catch turns
                    // that into Disabled.
                    int trustedSite = (int)Microsoft.Win32.Registry.GetValue(HKCU_ZONE_PATH, "https", -1);
                    if (trustedSite != -1)
                    {
                        return PropertyState.Enabled;
                    }
                }
                catch (Exception ignore)
                {
                    //No policy exists
                }

                return PropertyState.Disabled;
            }
            set
            {
                // Enabled writes 2. Any other state deletes only the https value and leaves the
                // zone key in place.
                if (value == PropertyState.Enabled)
                {
                    Microsoft.Win32.Registry.SetValue(HKCU_ZONE_PATH, "https", 2, RegistryValueKind.DWord);
                    return;
                }
                RegistryKey zoneKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ZONE_PATH, true);
                if (zoneKey != null)
                {
                    using (zoneKey)
                    {
                        // Passing false means an absent value throws no exception.
                        zoneKey.DeleteValue("https", false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns Disabled as soon as one version lacks AdminTemplatePath, and Enabled only when
        /// every listed version has it. With an empty list adminTemplatePath stays null, giving
        /// Disabled.
        /// </summary>
        public static PropertyState AdminTemplatePath
        {
            get
            {
                String adminTemplatePath = null;
                foreach (String officeRegistryPath in USER_OFFICE_VERSION_REGISTRYPATH)
                {
                    adminTemplatePath = (String)Microsoft.Win32.Registry.GetValue(String.Format(HKCU_DRM_REGISTRYPATH_FORMAT, officeRegistryPath), "AdminTemplatePath", null);
                    // The full path is used here, so GetValue returns null both for a missing key
                    // and for a missing value.
                    if (adminTemplatePath == null)
                    {
                        return PropertyState.Disabled;
                    }
                }
                if (adminTemplatePath != null)
                {
                    return PropertyState.Enabled;
                }
                return PropertyState.Disabled;
            }
            set
            {
                // The path keeps its % tokens, for example
                // "%LocalAppData%\Microsoft\DRM\Templates", and is stored as ExpandString so
                // readers expand it.
                String adminTemplatePath = GetAdminTemplatePath();
                foreach (String officeRegistryPath in USER_OFFICE_VERSION_REGISTRYPATH)
                {
                    if (value == PropertyState.Enabled)
                    {
                        Microsoft.Win32.Registry.SetValue(String.Format(HKCU_DRM_REGISTRYPATH_FORMAT, officeRegistryPath), "AdminTemplatePath", adminTemplatePath, RegistryValueKind.ExpandString);
                    }
                    else
                    {
                        // This key and the XPS key below are closed once the value is deleted.
                        RegistryKey officeAdminTemplateKey = Registry.CurrentUser.OpenSubKey(String.Format(DRM_REGISTRYPATH_FORMAT, officeRegistryPath), true);
                        if (officeAdminTemplateKey != null)
                        {
                            officeAdminTemplateKey.DeleteValue("AdminTemplatePath", false);
                            officeAdminTemplateKey.Close();
                        }
                    }
                }
                // The XPS viewer key is written or cleared once, after the loop, even when no
                // Office version was found.
                if (value == PropertyState.Enabled)
                {
                    Microsoft.Win32.Registry.SetValue(HKCU_XPS_REGPATH, "AdminTemplatePath", adminTemplatePath, RegistryValueKind.ExpandString);
                }
                else
                {
                    RegistryKey xpsAdminTemplateKey = Registry.CurrentUser.OpenSubKey(XPS_REGPATH, true);
                    if (xpsAdminTemplateKey != null)
                    {
                        xpsAdminTemplateKey.DeleteValue("AdminTemplatePath", false);
                        xpsAdminTemplateKey.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Checks that the value exists, not what it holds, which tells a value that was never
        /// written apart from one set to 0.
        /// </summary>
        public static bool IconOverlayExists()
        {
            return HkcuRegistryValueExists(ICONOVERLAY_REGPATH, "IconOverlayDisabled");
        }

        public static bool IconOverlayNetworkDrivesExists()
        {
            return HkcuRegistryValueExists(ICONOVERLAY_REGPATH, "IconOverlayExcludeNetworkDrives");
        }

        /// <summary>
        /// Empties the DRM folder, but DeleteDirectory leaves the folder itself in place.
        /// </summary>
        public static void DeleteRmsDrmDirectory()
        {
            String rmsPath = Environment.ExpandEnvironmentVariables(AdrmsConfig.GetUserDrmPath());
            if (System.IO.Directory.Exists(rmsPath))
            {
                DeleteDirectory(rmsPath);
            }
        }

        /// <summary>
        /// The template folder lies inside the DRM folder. Directory.CreateDirectory also creates
        /// missing parent folders, so the order of the two checks does not matter.
        /// </summary>
        public static void CreateRmsDrmDirectory()
        {
            String ERM_DATA_DIR = Environment.ExpandEnvironmentVariables(AdrmsConfig.GetUserDrmPath());
            String ERM_TEMP_DIR = Environment.ExpandEnvironmentVariables(AdrmsConfig.GetAdminTemplatePath());
            if (!System.IO.Directory.Exists(ERM_DATA_DIR))
            {
                System.IO.Directory.CreateDirectory(ERM_DATA_DIR);
            }
            if (!System.IO.Directory.Exists(ERM_TEMP_DIR))
            {
                System.IO.Directory.CreateDirectory(ERM_TEMP_DIR);
            }
        }

        /// <summary>
        /// Returns false when the key itself does not exist.
        /// </summary>
        private static bool HkcuRegistryValueExists(String path, String valueName)
        {
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path);
            if (key != null)
            {
                using (key)
                {
                    return key.GetValueNames().Contains(valueName);
                }
            }
            return false;
        }

        private static string GetAdminTemplatePath()
        {
            return @System.IO.Path.Combine(GetUserDrmPath(), "Templates");
        }

        /// <summary>
        /// ExpandEnvironmentVariables leaves an undefined variable unchanged, so equality with the
        /// raw token means LocalAppData is not defined, and the older profile layout is used
        /// instead.
        /// </summary>
        private static string GetUserDrmPath()
        {
            string PATH_BASE;
            // check if LocalAppData is defined
            if (System.Environment.ExpandEnvironmentVariables(@"%LocalAppData%") == @"%LocalAppData%")
            {
                PATH_BASE = @"%userprofile%\Local Settings\Application Data";
            }
            else
            {
                PATH_BASE = @"%LocalAppData%";
            }
            // The result still holds % tokens. Every caller expands it before touching the file
            // system.
            return @PATH_BASE + @"\Microsoft\DRM";
        }

        /// <summary>
        /// Empties the folder depth-first and keeps the root. Each subfolder is emptied recursively
        /// before the non-recursive Directory.Delete removes it, which would fail on a non-empty
        /// folder.
        /// </summary>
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
                        // Replacing all attributes with Archive clears ReadOnly, which would
                        // otherwise make File.Delete fail.
                        System.IO.File.SetAttributes(pfile, System.IO.FileAttributes.Archive);
                    }
                    System.IO.File.Delete(pfile);
                }

                foreach (string dir in System.IO.Directory.GetDirectories(path))
                {
                    DeleteDirectory(dir);
                    System.IO.Directory.Delete(dir);
                }
            }
        }
    }
}
