using Intel.Security.Erm.Common.IO;

namespace Intel.Security.Erm.Common.ContentProtection
{
    /// <summary>
    /// Unprotect result of a file: the clear content together with the stream of the source file.
    /// </summary>
    public class UnprotectedFileStreamResult : UnprotectedStreamResult
    {
        public UnprotectedFileStreamResult(UnprotectedStreamResult streamResult, IContentFileStream sourceFileStream)
            : base(streamResult.Stream, streamResult.PolicyUsers, streamResult.PolicyInformation, streamResult.License, streamResult.Identity)
        {
            SourceFileStream = sourceFileStream;
        }

        public IContentFileStream SourceFileStream { get; set; }
    }
}
