/*
 * Pairs a source file path with the identity held by the base parameter type; the one-argument
 * constructor passes a null identity to the two-argument one.
 */
namespace Intel.Security.Erm.Common.ContentProtection
{
    public class IrmFileProtectorParam : IrmProtectorParam
    {
        public IrmFileProtectorParam() { }
        public IrmFileProtectorParam(string sourceFilepath) : this(null, sourceFilepath) { }

        public IrmFileProtectorParam(Policy.IrmIdentity identity, string sourceFilePath)
            : base(identity)
        {
            SourceFilePath = sourceFilePath;
        }

        public string SourceFilePath { get; set; }
    }
}
