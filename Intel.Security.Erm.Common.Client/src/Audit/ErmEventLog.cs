/*
 * Writes exception details to one named Windows event log and can also show the exception message
 * in a message box. Instances bind to a source that the constructor registers under that log. The
 * static overloads instead write through a source name that must already be registered. Each
 * overload ends in one of two full versions, and both pick the dialog icon through
 * EventTypeToMessageIcon.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Intel.Security.Erm.Common.Client.Audit
{
    public class ErmEventLog : EventLog
    {
        /// <summary>
        /// Used by the constructor, CreateSource, DeleteLog and the static dialog caption, so
        /// changing it moves every entry and source check to a different log.
        /// </summary>
        public static readonly string EventLogName = "Enterprise Rights Management";

        /// <summary>
        /// "." targets the local machine. CreateSource runs after the base constructor, so a new
        /// source is registered here, and construction throws if the name already belongs to a
        /// different log.
        /// </summary>
        public ErmEventLog(string source)
            : base(EventLogName, ".", source)
        {
            CreateSource(source);
        }

        public void WriteException(Exception ex)
        {
            WriteException(ex, EventLogEntryType.Error);
        }

        public void WriteException(Exception ex, EventLogEntryType eventType)
        {
            WriteException(ex, eventType, false);
        }

        public void WriteException(Exception ex, bool display)
        {
            WriteException(ex, EventLogEntryType.Error, display);
        }

        /// <summary>
        /// Logs the full ex.ToString(), which includes the exception type and stack trace, but the
        /// dialog shows only ex.Message, captioned with the Log property.
        /// </summary>
        public void WriteException(Exception ex, EventLogEntryType eventType, bool display)
        {
            this.WriteEntry(ex.ToString(), eventType);
            if (display)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Log,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    EventTypeToMessageIcon(eventType));
            }
        }

        public static void DeleteLog()
        {
            EventLog.Delete(EventLogName);
        }

        /// <summary>
        /// Calling this again for a source already registered under this log does nothing. Log
        /// names are compared ignoring case, so a differently cased match still passes.
        /// </summary>
        public static void CreateSource(string source)
        {
            if (EventLog.SourceExists(source))
            {
                string existingLog = EventLog.LogNameFromSourceName(source, ".");
                if (!(existingLog.Equals(EventLogName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new Exception("The specified event source is already associated with another event log");
                }
            }
            else
            {
                EventLog.CreateEventSource(source, EventLogName);
            }
        }

        public static void WriteException(string source, Exception ex)
        {
            WriteException(source, ex, false);
        }

        public static void WriteException(string source, Exception ex, bool display)
        {
            WriteException(source, ex, EventLogEntryType.Error, display);
        }

        /// <summary>
        /// Unlike the instance path, this never registers the source, so CreateSource or a
        /// constructor call must already have run for it, or this throws before writing anything.
        /// </summary>
        public static void WriteException(string source, Exception ex, EventLogEntryType eventType, bool display)
        {
            if (!(EventLog.SourceExists(source)))
            {
                throw new Exception("The specified event source does not exist");
            }
            EventLog.WriteEntry(source, ex.ToString(), eventType);
            if (display)
            {
                MessageBox.Show(ex.Message, EventLogName, MessageBoxButtons.OK,
                    EventTypeToMessageIcon(eventType));
            }
        }

        /// <summary>
        /// Audit types reuse the icons of their nearest plain types, and an unlisted value gets no
        /// icon rather than an error.
        /// </summary>
        public static MessageBoxIcon EventTypeToMessageIcon(EventLogEntryType eventType)
        {
            switch (eventType)
            {
                case EventLogEntryType.Error:
                    return MessageBoxIcon.Hand;
                case EventLogEntryType.Information:
                    return MessageBoxIcon.Asterisk;
                case EventLogEntryType.Warning:
                    return MessageBoxIcon.Exclamation;
                case EventLogEntryType.SuccessAudit:
                    return MessageBoxIcon.Asterisk;
                case EventLogEntryType.FailureAudit:
                    return MessageBoxIcon.Exclamation;
                default:
                    return MessageBoxIcon.None;
            }
        }
    }
}
