using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// The alternate viewer settings, kept per user under HKEY_CURRENT_USER\Software\Intel\Security\ERM\ERMPDFViewer.
    /// </summary>
    public static class AltViewerLookupHelper
    {
        public const string AppKeyPath = @"Software\Intel\Security\ERM\ERMPDFViewer";

        /// <summary>"" ask each time, "-1" always open unprotected files in the alternate viewer, "1" never.</summary>
        public const string OpenWithProtectedViewer = "OpenWithProtectedViewer";

        /// <summary>The path of the program that opens unprotected files.</summary>
        public const string AlternativePDFViewer = "AlternativePDFViewer";

        public static void SetAppKeyValue(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppKeyPath))
            {
                key.SetValue(name, value ?? "");
            }
        }

        /// <summary>The value, or "" when it is not set.</summary>
        public static string GetAppKeyValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AppKeyPath))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? "" : value.ToString();
            }
        }
    }

    /// <summary>
    /// How a file given on the command line is to be opened; no member is ever null.
    /// </summary>
    public class LaunchInfo
    {
        public LaunchInfo()
        {
            InputFile = OpenWithProtectedViewer = AlternativePDFViewer = "";
        }

        public string InputFile { get; set; }
        public string OpenWithProtectedViewer { get; set; }
        public string AlternativePDFViewer { get; set; }
    }

    /// <summary>
    /// Decides and starts the alternate viewer for unprotected files.
    /// </summary>
    public class LaunchHelper
    {
        public LaunchInfo GetLaunchInfo()
        {
            LaunchInfo info = new LaunchInfo();
            info.OpenWithProtectedViewer = AltViewerLookupHelper.GetAppKeyValue(AltViewerLookupHelper.OpenWithProtectedViewer);
            info.AlternativePDFViewer = AltViewerLookupHelper.GetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer);
            return info;
        }

        /// <summary>Whether the file is protected; false when that can't be told.</summary>
        public bool IsFileProtected(string file)
        {
            try
            {
                return new ERMHelper().IsFileProtected(file).Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Starts the alternate viewer with the file.</summary>
        public void LaunchAlternative(string file)
        {
            ProcessStartInfo start = new ProcessStartInfo(GetLaunchInfo().AlternativePDFViewer, "\"" + file + "\"");
            start.UseShellExecute = false;
            Process.Start(start);
        }
    }
}
