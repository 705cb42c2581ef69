using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// A list of Enterprise Content Rights
    /// </summary>
    public class EnterpriseRightsEnumList : List<EnterpriseRightsEnum>
    {
        /// <summary>
        /// Starts empty.
        /// </summary>
        public EnterpriseRightsEnumList()
            : base()
        {}
    }
}
