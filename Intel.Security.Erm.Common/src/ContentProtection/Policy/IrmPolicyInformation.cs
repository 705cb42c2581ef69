using System;
using System.Linq;
using Intel.Security.Erm.Common.Policy;
using ContentProtectionApiLib;
using System.Runtime.InteropServices;

namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    public partial class IrmPolicyInformation : IEnterprisePolicyInformation
    {
        /// <summary>
        /// COM-backed policy object; every property below reads and writes it directly, so changes
        /// reach the native object.
        /// </summary>
        private IPolicyInformation mPolicyInfo;

        public IrmPolicyInformation(IPolicyInformation policyInfo)
        {
            this.mPolicyInfo = policyInfo;
            // ApplicationSpecificData is built from the same native object that mPolicyInfo holds.
            this.ApplicationSpecificData = new IrmApplicationSpecificData(policyInfo);
        }
    }

    /// <summary>
    /// Implement the IEnterprisePolicyInformation interface
    /// </summary>
    public partial class IrmPolicyInformation : IEnterprisePolicyInformation
    {
        public string Description
        {
            get { return this.mPolicyInfo.Description; }
            set { this.mPolicyInfo.Description = value; }
        }

        public bool IsOfficialTemplate
        {
            get
            {
                // The native flag is an int; only exactly 1 reads as true, and writes store 1 or
                // 0.
                return this.mPolicyInfo.IsOfficialTemplate == 1;
            }
            set
            {
                this.mPolicyInfo.IsOfficialTemplate = value ? 1 : 0;
            }
        }

        public string Name
        {
            get { return this.mPolicyInfo.Name; }
            set { this.mPolicyInfo.Name = value; }
        }

        public string RightsRequestUrl
        {
            get { return this.mPolicyInfo.RightsRequestUrl; }
            set { this.mPolicyInfo.RightsRequestUrl = value; }
        }

        private IApplicationSpecificData mAppSpecificData;
        public IApplicationSpecificData ApplicationSpecificData
        {
            get { return this.mAppSpecificData; }
            set { this.mAppSpecificData = value; }
        }
    }

    public partial class IrmPolicyInformation : IDisposable
    {
        public void Dispose()
        {
            // Exceptions from the release are swallowed, so Dispose never throws.
            try
            {
                //
                // If the underlying config object from ERM
                // was marshaled to a COM object, then make sure we
                // release it.  If the object was never marshaled (no RCW was created)
                // then we don't need to call Marshal.ReleaseComObject.  Doing so is an error.
                // 
                if (Marshal.IsComObject(this.mPolicyInfo))
                {
                    Marshal.ReleaseComObject(this.mPolicyInfo);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
