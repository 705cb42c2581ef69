/*
 * Result of unprotecting a file in place: it keeps the policy users, policy information, license
 * and identity of the unprotect step plus the name of the file that now holds the plain content.
 * The two-argument constructor copies these from a stream result and drops its stream.
 */
using Intel.Security.Erm.Common.Policy;
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using System.Runtime.InteropServices.ComTypes;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class UnprotectedFileResult : UnprotectedResult
    {
        public UnprotectedFileResult() { }

        public UnprotectedFileResult(string filename, UnprotectedStreamResult streamResult)
            : this(filename, streamResult.PolicyUsers, streamResult.PolicyInformation, streamResult.License, streamResult.Identity) { }

        public UnprotectedFileResult(string fileName, IEnterprisePolicyUsers policyUsers, IEnterprisePolicyInformation policyInfo,
            IrmContentLicense license, IrmIdentity identity)
            : base(policyUsers, policyInfo, license, identity)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }
    }
}
