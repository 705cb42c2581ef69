/*
 * Base for workers that watch one registry key and react when it changes. StartMonitor creates a
 * monitor on the mapped hive and subkey, subscribes to its change event and starts it. Each change
 * is routed to ProcessRegistryEvent, which does nothing unless it is overridden. StopMonitor, or
 * failing that the finalizer, stops the monitor.
 */
using System;

namespace Intel.Security.Erm.Common.RegistryMonitor
{
    public class RegMonWorkerBase : IRegMonWorker
    {
        protected RegMonRootKey m_rkRoot;
        protected string m_szSubKey;
        protected string m_szName;
        /// <summary>
        /// Stored for subclasses, since nothing in this class reads it.
        /// </summary>
        protected string m_szSetVal;

        protected RegistryMonitor m_Monitor;

        private RegMonWorkerBase() {}

        public RegMonWorkerBase(RegMonRootKey rkRoot, string szSubKey, string szValueName, string szSetVal) : this()
        {
            m_rkRoot = rkRoot;
            m_szSubKey = szSubKey;
            m_szName = szValueName;
            m_szSetVal = szSetVal;
        }

        ~RegMonWorkerBase()
        {
            if (m_Monitor != null)
            {
                m_Monitor.Stop();
            }
        }

        public void StartMonitor()
        {
            try
            {
                // Any exception from creating, subscribing or starting is swallowed, so a failed
                // start gives no sign beyond events that never arrive.
                m_Monitor = new RegistryMonitor(RegMonManager.MapHive(m_rkRoot), m_szSubKey);
                m_Monitor.RegChanged += OnRegChanged;
                m_Monitor.Start();
            }
            catch 
            {
            }
        }

        public void StopMonitor()
        {
            if (m_Monitor != null)
            {
                m_Monitor.Stop();
                // Clearing the field means the finalizer will not stop this monitor again.
                m_Monitor = null;
            }
        }

        public virtual string WorkerId
        {
            get
            {
                // For example, a root named LocalMachine with subkey Software\App and value Val
                // gives LocalMachinexSoftware_AppxVal once the slashes become underscores.
                var szWorkerId = string.Format("{0}x{1}x{2}", m_rkRoot.ToString(), m_szSubKey, m_szName);
                szWorkerId = szWorkerId.Replace('\\', '_');
                szWorkerId = szWorkerId.Replace('/', '_');
                return szWorkerId;
            }
        }

        protected virtual void ProcessRegistryEvent(RegistryMonitor regMonitor) {}

        private void OnRegChanged(object sender, EventArgs e)
        {
            // The sender is the monitor that raised the event and is cast without a check.
            ProcessRegistryEvent((RegistryMonitor)sender);
        }
    }
}
