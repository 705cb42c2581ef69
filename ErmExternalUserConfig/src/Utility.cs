using System;
using System.Diagnostics;
using Intel.Security.Erm.Common.Client.Audit;


namespace ErmExternalUserConfig
{
    public class Utility
    {
        // Specify a friendly name that shows up in Event Viewer event source
        public static string EventSource
        {
            // Must match the name used when the source was registered, or entries go nowhere.
            get
            {
                return "ERM External User Config";
            }
        }

        /// <summary>
        /// The display flag is not read here; nothing is ever shown to the user.
        /// </summary>
        public static void WriteException(Exception ex, bool display)
        {
            try
            {
                ErmEventLog.WriteException(EventSource, ex);
            }
            catch (Exception)
            {
                // Falls back to the platform event log with the original exception; if that also
                // fails, the error is dropped.
                try
                {
                    EventLog.WriteEntry(EventSource, ex.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Creates MY Event Source on Local Machine 
        /// </summary>
        public static void RegisterEventSource()
        {
            try
            {
                ErmEventLog.CreateSource(EventSource);
            }
            catch (Exception ex)
            {
                try
                {
                    EventLog.WriteEntry(EventSource, ex.ToString());
                }
                catch (Exception)
                {
                }
            }
        }

        public static void UnRegisterEventSource()
        {
            try
            {
                // Removing the source leaves the fallback write below with no registered source.
                EventLog.DeleteEventSource(EventSource);
            }
            catch (Exception ex)
            {
                try
                {
                    EventLog.WriteEntry(EventSource, ex.ToString());
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
