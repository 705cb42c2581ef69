using System;
using System.Diagnostics;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// The start-up and open/save trace: one timestamped line per step to the trace output.
    /// </summary>
    public static class PerformanceLog
    {
        public static void LogMessage(string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}", DateTime.Now, message), "ERMPDFViewer");
        }
    }
}
