/*
 * Exception that can carry the path of a source backup alongside its message; only the
 * constructors taking sourceBackupPath set it, so the others leave it null.
 */
using System;

namespace Intel.Security.Erm.Common.IO
{
    public class FileOverwriteException : Exception
    {
        public FileOverwriteException()
            : base() { }

        public FileOverwriteException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// The path comes before the message here, unlike the base Exception constructors.
        /// </summary>
        public FileOverwriteException(string sourceBackupPath, string message)
            : base(message)
        {
            SourceBackupPath = sourceBackupPath;
        }

        public FileOverwriteException(string sourceBackupPath, string message, Exception innerException)
            : base(message, innerException)
        {
            SourceBackupPath = sourceBackupPath;
        }

        public string SourceBackupPath { get; set; }
    }
}
