using System;
using System.Diagnostics;
using Intel.Security.Erm.Common.Client.Audit;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// The viewer's shared names and its event log entry point.
    /// </summary>
    public static class Constants
    {
        /// <summary>The viewer's event source.</summary>
        public const string EVENT_SOURCE = "ERM PDF Viewer";

        /// <summary>Application-specific data holding the default user's rights and expiry.</summary>
        public const string KEY_MSODFLTUSER = "MSODFLTUSER";

        /// <summary>The origins of IStream.Seek.</summary>
        public enum StreamMoveTypes
        {
            STREAM_SEEK_SET,
            STREAM_SEEK_CUR,
            STREAM_SEEK_END
        }

        /// <summary>
        /// Writes the message and the exception to the event log under the viewer's source. A
        /// failure to log is dropped, so this never throws.
        /// </summary>
        public static void WriteException(string message, Exception ex)
        {
            try
            {
                using (ErmEventLog log = new ErmEventLog(EVENT_SOURCE))
                {
                    log.WriteEntry(string.Format("{0}\n{1}", message, ex), EventLogEntryType.Error);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
