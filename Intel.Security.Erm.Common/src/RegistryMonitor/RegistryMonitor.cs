using System;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace Intel.Security.Erm.Common.RegistryMonitor
{
    /// <summary>
    /// Watches a registry key and raises RegChanged when its subkeys or values change. The registry
    /// gives no change notification here, so the key's state is compared on a short interval on a
    /// background thread.
    /// </summary>
    public class RegistryMonitor
    {
        private const int PollMilliseconds = 200;
        private readonly RegistryHive _hive;
        private readonly string _subKey;
        private Thread _thread;
        private volatile bool _stop;

        public RegistryMonitor(RegistryHive hive, string subKey)
        {
            _hive = hive;
            _subKey = subKey;
        }

        public event EventHandler RegChanged;

        public void Start()
        {
            lock (this)
            {
                if (_thread != null)
                {
                    return;
                }
                _stop = false;
                _thread = new Thread(Watch) { IsBackground = true, Name = "RegistryMonitor" };
                _thread.Start(State());
            }
        }

        /// <summary>Stops watching; returns once the watching thread has ended.</summary>
        public void Stop()
        {
            Thread thread;
            lock (this)
            {
                _stop = true;
                thread = _thread;
                _thread = null;
            }
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
        }

        private void Watch(object initialState)
        {
            string last = (string)initialState;
            while (!_stop)
            {
                Thread.Sleep(PollMilliseconds);
                string current = State();
                if (!_stop && current != last)
                {
                    last = current;
                    EventHandler handler = RegChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                    // The handler may itself write the key; that write is not a new change.
                    last = State();
                }
            }
        }

        /// <summary>The key's subkey names (RegChangeNotifyFilter.Key) and values (RegChangeNotifyFilter.Value).</summary>
        private string State()
        {
            StringBuilder state = new StringBuilder();
            try
            {
                using (RegistryKey root = RegistryKey.OpenBaseKey(_hive, RegistryView.Default))
                using (RegistryKey key = root.OpenSubKey(_subKey, false))
                {
                    if (key == null)
                    {
                        return "";
                    }
                    state.Append(string.Join("\n", key.GetSubKeyNames())).Append('\0');
                    foreach (string name in key.GetValueNames())
                    {
                        state.Append(name).Append('=').Append(key.GetValue(name)).Append('\n');
                    }
                }
            }
            catch (Exception)
            {
                // A key that cannot be read counts as absent.
            }
            return state.ToString();
        }
    }
}
