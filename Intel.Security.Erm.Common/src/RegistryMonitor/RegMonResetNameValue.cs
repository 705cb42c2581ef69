using System;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics; // for logging errors
 
 
 
namespace Intel.Security.Erm.Common.RegistryMonitor {
    /// <summary>
    /// Watches one registry value and writes the expected value back when it changes, falling back
    /// to an external reset program when this process lacks write rights.
    /// </summary>
    public class RegMonResetNameValue : RegMonWorkerBase {
     
        private const String DEFAULT_APP = "ErmPriviledgedRegReset.exe";
        private string m_szDefaultResetApp = DEFAULT_APP;
        private string m_szDefaultResetAppArgs = "";
     
        public RegMonResetNameValue(RegMonRootKey rkRoot, string szSubKey, string szValueName, string szSetVal)
            : base(rkRoot, szSubKey, szValueName, szSetVal) {
        }
 
        /// <summary>
        /// The reset program and its arguments set here only take effect when the registry does not
        /// configure them.
        /// </summary>
        public RegMonResetNameValue(RegMonRootKey rkRoot, string szSubKey, string szValueName, string szSetVal, string szDefaultResetApp, string szDefaultResetAppArgs)
            : this(rkRoot, szSubKey, szValueName, szSetVal) {
            m_szDefaultResetApp = szDefaultResetApp;
            m_szDefaultResetAppArgs = szDefaultResetAppArgs;
        }
     
        /// <summary>
        /// Logging must never throw, so any failure, including lacking rights to create the event
        /// source, is swallowed.
        /// </summary>
        private void LogError(String errMsg) {
            try {
                string appName = "ERM RegMon Reset";
                string logType = "Application";
                string evtMsg = errMsg;
 
                if (!EventLog.SourceExists(appName)) {
                    EventLog.CreateEventSource(appName, logType);
                }
                EventLog.WriteEntry(appName, evtMsg);
            }
            catch{
                // we tried to log the event
            }
        }
     
        /// <summary>
        /// Reads a string from the per-worker key under HKLM; a missing key, a missing value, a
        /// non-string value or an empty string all yield szDefaultVal.
        /// </summary>
        private string GetConfiguredValue(string szWorkerId, string szNameVal, string szDefaultVal) {
            string szRet = "";
            try {
                string szKey = String.Format("Software\\Intel\\Security\\ERM\\RegistryWatch\\{0}", szWorkerId);
                RegistryKey confKey = Registry.LocalMachine.OpenSubKey(szKey, false);
                object objVal = confKey.GetValue(szNameVal);
                confKey.Close();
                if (objVal != null) {
                    szRet = (String)objVal;
                }
            }
            catch {
                // no need to log errors, we will return the default value
            }
            // An empty configured value counts as unset, so it cannot blank out the default.
            szRet = (szRet.Length == 0) ? szDefaultVal : szRet;
            return szRet;
        }
     
        /// <summary>
        /// Returns the reset program passed to the second constructor; otherwise resolves the
        /// built-in one next to this assembly, and if that fails the bare file name is kept and is
        /// resolved relative to the working directory.
        /// </summary>
        private string GetDefaultResetApp() {
            if (m_szDefaultResetApp != DEFAULT_APP) {
                return m_szDefaultResetApp;
            }
            try {
                string szLibPath = Assembly.GetExecutingAssembly().Location;
                szLibPath = Path.GetDirectoryName(szLibPath);
                m_szDefaultResetApp = Path.Combine(szLibPath, DEFAULT_APP);
            }
            catch {
                // ignore any errors, we will default back to current working directory 
            }
            return m_szDefaultResetApp;
        }

        /// <summary>
        /// Failures are logged and never rethrown, so a reset that cannot be launched leaves the
        /// value unchanged.
        /// </summary>
        private void LaunchRegResetApp(RegistryMonitor regMonitor) {
            string szAppName = "";
            try {
                Process launchApp = new Process();
                // Registry settings for LaunchExe and CmdArgs take priority over the defaults.
                szAppName = GetConfiguredValue(WorkerId, "LaunchExe", GetDefaultResetApp());
                launchApp.StartInfo.FileName = szAppName;
                launchApp.StartInfo.Arguments = GetConfiguredValue(WorkerId, "CmdArgs", m_szDefaultResetAppArgs);
                // Starts through the shell, so the file name can be resolved the way the shell
                // resolves it rather than only as a direct path.
                launchApp.StartInfo.UseShellExecute = true;
                launchApp.Start();
                launchApp.Dispose();
            }
            catch (Exception ex) {
                String errMsg = String.Format("Unable to launch Reistry Reset App: {0}\nReason: {1}\nExceptionType: {2}", szAppName, ex.Message, ex.GetType().ToString());
                LogError(errMsg);
            }
        }
     
        /// <summary>
        /// A missing value reads as an empty string, so it is reset unless the expected value is
        /// itself empty.
        /// </summary>
        protected override void ProcessRegistryEvent(RegistryMonitor regMonitor) {
            RegistryKey regValue = null;
            string szCurrentValue = "";
            try {
                regValue = RegMonManager.MapKey(m_rkRoot).OpenSubKey(m_szSubKey, false);
                object objRegValue = regValue.GetValue(m_szName);
                if (objRegValue != null) {
                    szCurrentValue = objRegValue.ToString();
                }
 
                // If we don't have the value we expect, reset it
                if (!szCurrentValue.Equals(m_szSetVal)) {
                    // The key was opened read-only; it is closed and reopened writable, and the
                    // finally block closes whichever handle is current.
                    regValue.Close();
                    regValue = RegMonManager.MapKey(m_rkRoot).OpenSubKey(m_szSubKey, true);
                    regValue.SetValue(m_szName, m_szSetVal);
                }
            }
            catch (System.Security.SecurityException) {
                // this means we do not have rights to set the registry, 
                // so we'll call our privileged RegReset app to do the deed.
                LaunchRegResetApp(regMonitor);            
            }
            catch{
            }        
            finally {
                if (regValue != null) {
                    regValue.Close();
                }
            }
         }
 
    }
}
