/*
 * Holds a policy in memory behind IEnterprisePolicy. Its settings are plain properties, its users
 * live in one collection created along with the object, and assigning UseLicenseRenewalDays also
 * marks the value as specified.
 */
using System;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    /// <summary>
    /// An editable, in-memory protection policy, as the permission dialogs build it.
    /// </summary>
    public class PermissionsPolicy : IEnterprisePolicy
    {
        /// <summary>
        /// Created once and returned by PolicyTemplateUsers, so users that callers add there stay
        /// in this policy.
        /// </summary>
        private readonly PermissionsPolicyUsers mUsers = new PermissionsPolicyUsers();

        public PermissionsPolicy()
        {
            // The expiration starts as DateNotSet rather than DateTime's default value.
            ContentExpirationDate = EnterprisePolicyConstants.DateNotSet;
            ApplicationSpecificData = new ApplicationSpecificData();
        }

        public object BaseObject
        {
            // The object is its own base object; no separate underlying object exists.
            get { return this; }
        }

        public DateTime ContentExpirationDate { get; set; }
        public string Description { get; set; }
        public bool DisableClientLicenseCaching { get; set; }
        public string Name { get; set; }

        public IEnterprisePolicyUsers PolicyTemplateUsers
        {
            get { return mUsers; }
        }

        public string RightsRequestUrl { get; set; }

        public uint UseLicenseRenewalDays
        {
            get { return mUseLicenseRenewalDays; }
            set
            {
                mUseLicenseRenewalDays = value;
                // Set to 1 on any assignment, even 0, and never set back to 0.
                UseLicenseRenewalDaysSpecified = 1;
            }
        }

        public int UseLicenseRenewalDaysSpecified { get; private set; }
        public IApplicationSpecificData ApplicationSpecificData { get; set; }
        public bool IsOfficialTemplate { get; set; }

        private uint mUseLicenseRenewalDays;
    }
}
