/*
 * Carries an XrML policy alongside the identity and source file held by the base protector
 * parameters, and the parameterless constructor leaves Policy null until it is set.
 */
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class IrmFilePolicyProtectorParam : IrmFileProtectorParam
    {
        public IrmFilePolicyProtectorParam()
        {
        }
        public IrmFilePolicyProtectorParam(IrmIdentity identity, string sourceFile, IEnterpriseXrMLPolicy policy) : base(identity, sourceFile)
        {
            Policy = policy;
        }

        public IEnterpriseXrMLPolicy Policy { get; set; }
    }
}
