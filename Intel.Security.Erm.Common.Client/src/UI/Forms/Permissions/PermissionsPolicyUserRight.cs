using System;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    /// <summary>
    /// One right of a user of an editable policy; its dates start unset.
    /// </summary>
    public class PermissionsPolicyUserRight : IEnterpriseContentRight
    {
        public PermissionsPolicyUserRight(EnterpriseRightsEnum right)
            : this(EnterprisePolicyConstants.RightName(right))
        {
        }

        public PermissionsPolicyUserRight(string rightName)
        {
            RightName = rightName;
            DateFrom = DateUntil = EnterprisePolicyConstants.DateNotSet;
        }

        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }

        /// <summary>True once a set end date has passed.</summary>
        public bool Expired
        {
            get { return DateUntil != EnterprisePolicyConstants.DateNotSet && DateUntil < DateTime.UtcNow; }
        }

        public EnterpriseRightsEnum Right
        {
            get { return EnterprisePolicyConstants.RightValue(RightName); }
            set { RightName = EnterprisePolicyConstants.RightName(value); }
        }

        /// <summary>A name of EnterpriseRightsEnum; any other name throws.</summary>
        public string RightName
        {
            get { return mRightName; }
            set
            {
                EnterprisePolicyConstants.RightValue(value);
                mRightName = value;
            }
        }

        private string mRightName;
    }
}
