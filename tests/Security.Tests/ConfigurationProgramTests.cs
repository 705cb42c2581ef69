/*
 * Tests the external-user configuration program against the current user's registry and file
 * system. One test calls its ConfigureClientUser method by reflection twice, checking that the
 * first run writes settings that were missing and the second leaves existing values alone. The
 * other starts the executable in a separate process with a LocalAppData that cannot hold the
 * template folder and looks for the failure in the event log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ErmExternalUserConfig;
using Intel.Security.Erm.Common.Client.Audit;
using Microsoft.Win32;
using Xunit;

namespace Security.Tests
{
    /// <summary>The configuration program.</summary>
    public class ConfigurationProgramTests
    {
        /// <summary>
        /// DRM settings key shared by the checks on Disable, AdminTemplatePath and
        /// DisablePassportCertification.
        /// </summary>
        private const string Drm = @"Software\Microsoft\Office\16.0\Common\DRM";
        /// <summary>
        /// Zone map entry whose https value the program writes on the first run.
        /// </summary>
        private const string Zone = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\intel.com\adrms";

        public ConfigurationProgramTests()
        {
            // Ensures the shared test root exists before any test changes the registry or the
            // disk.
            Assert.NotNull(TestEnvironment.Root);
        }

        private static void Clear(string subKey, params string[] names)
        {
            // CreateSubKey rather than OpenSubKey, so the key is never null; DeleteValue with
            // false skips names that are absent.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(subKey))
            {
                foreach (string name in names) key.DeleteValue(name, false);
            }
        }

        private static object Value(string subKey, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey))
            {
                // Returns null both for a missing key and for a missing value.
                return key == null ? null : key.GetValue(name);
            }
        }

        [Fact]
        public void ConfigureClientUserSwitchesOnTheUnsetSettingsAndKeepsTheSetOnes()
        {
            Clear(Drm, "AdminTemplatePath", "DisablePassportCertification");
            // Disable is preset to 1 and expected as 0 afterwards, so this value is overwritten
            // rather than kept.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Drm)) key.SetValue("Disable", 1);
            Clear(Zone, "https");
            Clear(@"Software\Intel\Security\ERM\Common", "IconOverlayDisabled", "IconOverlayExcludeNetworkDrives");
            string templates = Path.Combine(Environment.GetEnvironmentVariable("LocalAppData"), "Microsoft", "DRM", "Templates");
            // The templates folder is deleted so the run must create it again.
            if (Directory.Exists(templates)) Directory.Delete(templates, true);

            // GetMethod without binding flags finds only a public method; Invoke with a null
            // target and null arguments calls it as a parameterless static.
            typeof(Utility).Assembly.GetType("ErmExternalUserConfig.Program").GetMethod("ConfigureClientUser").Invoke(null, null);

            Assert.Equal(0, Value(Drm, "Disable"));
            Assert.Contains(@"Microsoft\DRM", (string)Value(Drm, "AdminTemplatePath"));
            Assert.Equal(1, Value(Drm, "DisablePassportCertification"));
            Assert.Equal(2, Value(Zone, "https"));
            Assert.True(Directory.Exists(templates));
            Assert.NotNull(Value(@"Software\Intel\Security\ERM\Common", "IconOverlayDisabled"));

            // Second pass: an https value of 1 and a custom template path are already set and must
            // come through unchanged.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Zone)) key.SetValue("https", 1);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Drm)) key.SetValue("AdminTemplatePath", "kept");
            typeof(Utility).Assembly.GetType("ErmExternalUserConfig.Program").GetMethod("ConfigureClientUser").Invoke(null, null);
            Assert.Equal(1, Value(Zone, "https"));
            Assert.Equal("kept", Value(Drm, "AdminTemplatePath"));
        }

        [Fact]
        public void ProgramLogsTheFailureThatStoppedIt()
        {
            // A plain file where the template folder goes.
            string local = TestEnvironment.NewFolder("local");
            // A file named Microsoft blocks creating Microsoft\DRM\Templates under this
            // LocalAppData, which should raise an IOException inside the program.
            File.WriteAllText(Path.Combine(local, "Microsoft"), "not a folder");
            // The event source is deleted first, so the entry checked below has to be written by
            // this run.
            if (EventLog.SourceExists(Utility.EventSource)) EventLog.DeleteEventSource(Utility.EventSource);

            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErmExternalUserConfig.exe") + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["LocalAppData"] = local;
            // MONO_IOMAP set to all lets mono map the program's Windows-style paths onto the test
            // folders.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(60000));
                // The exit code is still 0: the failure shows up only in the event log.
                Assert.Equal(0, process.ExitCode);
            }

            using (var log = new EventLog(ErmEventLog.EventLogName))
            {
                // The entry must come from the program's source and name both the exception type
                // and the broken folder.
                Assert.Contains(log.Entries.Cast<EventLogEntry>(), e => e.Source == Utility.EventSource && e.Message.Contains("IOException") && e.Message.Contains(local));
            }
        }
    }
}
