/*
 * Carries the base parameter's identity and source file plus an existing content license, which
 * the session protector reads when it protects a file with a license instead of an XrML template.
 */
using Intel.Security.Erm.Common.ContentProtection.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class IrmFileLicenseProtectorParam : IrmFileProtectorParam
    {
        public IrmFileLicenseProtectorParam() { }
        public IrmFileLicenseProtectorParam(IrmIdentity identity, string sourceFile, IrmContentLicense license)
            : base(identity, sourceFile)
        {
            this.License = license;
        }

        public IrmContentLicense License { get; set; }
    }
}
