/*
 * Adds the unprotected content stream to the shared unprotect result. HasRights answers false
 * whenever there is no stream, before any identity check, so a result without content never counts
 * as granting rights; WriteToFile copies the stream to a path through ContentStream.
 */
using Intel.Security.Erm.Common.Policy;
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.ContentProtection;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using System.Runtime.InteropServices.ComTypes;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class UnprotectedStreamResult : UnprotectedResult
    {
        public UnprotectedStreamResult() { }

        public UnprotectedStreamResult(IStream stream, IEnterprisePolicyUsers policyUsers, IEnterprisePolicyInformation policyInfo,
            IrmContentLicense license, IrmIdentity identity)
            : base(policyUsers, policyInfo, license, identity)
        {
            Stream = stream;
        }

        public IStream Stream { get; set; }

        public override bool HasRights(EnterpriseRightsEnum rights)
        {
            if (Stream == null) { return false; }

            return base.HasRights(rights);
        }

        public virtual void WriteToFile(string filePath)
        {
            ContentStream.WriteToFile(filePath, Stream);
        }
    }
}
