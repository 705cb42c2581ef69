using System;
using System.Linq;
using ContentProtectionApiLib;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    /// <summary>
    /// A collection of Enterprise Content Rights
    /// </summary>
    public class IrmContentRights : EnterpriseContentRights
    {
        /// <summary>
        /// Initializes a new instance of an EnterpriseContentRights list by using the IContentRight objects found in the rights collection to create an instance of IrmContentRight.
        /// </summary>
        /// <param name="rights">A colleciton of IContentRight objects</param>
        public IrmContentRights(IContentRights rights)
        {
            string[] rightNames = Enum.GetNames(typeof (EnterpriseRightsEnum));
            foreach (IContentRight right in rights)
            {
                if (rightNames.Contains(right.RightName))
                {
                    Add(new IrmContentRight(right));
                }
            }
        }
    }
}
