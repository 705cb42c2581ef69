using ContentProtectionApiLib;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    /// <summary>
    /// The application-specific data of a native policy information, copied into a dictionary.
    /// </summary>
    public class IrmApplicationSpecificData : ApplicationSpecificData
    {
        public IrmApplicationSpecificData(IPolicyInformation policyInfo)
        {
            if (policyInfo != null)
            {
                foreach (string name in policyInfo.GetApplicationSpecificDataNames())
                {
                    this[name] = policyInfo.GetApplicationSpecificData(name);
                }
            }
        }
    }
}
