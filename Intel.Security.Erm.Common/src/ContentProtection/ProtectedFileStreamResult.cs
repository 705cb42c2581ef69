/*
 * Pairs a protected content stream with the file stream it was made from, so the protected bytes
 * can replace the source file on disk. OverwriteSourceFile writes the protected stream to a
 * uniquely named temp file, closes the source, and then overwrites the source path with the temp
 * file. Whether or not that succeeds, it then tries to delete the temp file. Dispose releases both
 * streams.
 */
using System;
using System.IO;
using Intel.Security.Erm.Common.IO;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class ProtectedFileStreamResult : ProtectedStreamResult
    {
        public ProtectedFileStreamResult()
        {

        }

        /// <summary>
        /// Keeps only the protected stream from the given result, not the result object itself.
        /// </summary>
        public ProtectedFileStreamResult(ProtectedStreamResult streamResult, IContentFileStream sourceFileStream)
            : base(streamResult.ProtectedStream)
        {
            SourceFileStream = sourceFileStream;
        }
    
        public ProtectedFileStreamResult(IContentStream protectedStream, IContentFileStream sourceFileStream)
            : base(protectedStream)
        {
            SourceFileStream = sourceFileStream;
        }

        /// <summary>
        ///     Gets or sets the source file stream.
        /// </summary>
        /// <value>The source file stream.</value>
        public IContentFileStream SourceFileStream { get; set; }

        public void OverwriteSourceFile()
        {
            // The GUID suffix gives every call its own temp path, so report.docx becomes
            // report.<guid> in the temp folder.
            var tempProtectedFilePath = Path.Combine( Path.GetTempPath(), Path.GetFileNameWithoutExtension(SourceFileStream.FilePath) + "." + Guid.NewGuid() );

            try
            {
                WriteToFile( tempProtectedFilePath );
                SourceFileStream.Close(); // explicitly close in case not being done elsewhere
                // Runs only after the source has been closed, since it replaces the file at the
                // source's own path.
                ContentFileStream.OverwriteFile(tempProtectedFilePath, SourceFileStream.FilePath, true);
            }
            finally
            {
                try
                {
                    // Errors during cleanup are swallowed so they never replace an exception
                    // thrown by the write or the overwrite.
                    if (File.Exists(tempProtectedFilePath))
                    {
                        File.Delete(tempProtectedFilePath);
                    }
                }
                catch (Exception) {}
            }
        }

        public override void Dispose()
        {
            // The protected stream is disposed first and the source stream second, and either one
            // may be null.
            base.Dispose();

            if (SourceFileStream != null)
            {
                SourceFileStream.Dispose();
            }
        }
    }
}
