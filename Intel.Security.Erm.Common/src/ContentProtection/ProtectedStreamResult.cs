/*
 * Holds a protected content stream, writes it to a file on request, and disposes it, and the
 * file-backed subclass builds on WriteToFile and Dispose.
 */
using Intel.Security.Erm.Common.IO;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class ProtectedStreamResult : System.IDisposable
    {
        public ProtectedStreamResult()
        {
        }

        public ProtectedStreamResult(IContentStream protectedStream)
        {
            ProtectedStream = protectedStream;
        }

        public IContentStream ProtectedStream { get; set; }

        public virtual void WriteToFile(string filePath)
        {
            // Requires ProtectedStream to have been set, because it is used here without a null
            // check.
            ProtectedStream.WriteToFile(filePath);
        }

        public virtual void Dispose()
        {
            if (ProtectedStream != null)
            {
                ProtectedStream.Dispose();
            }
        }
    }
}
