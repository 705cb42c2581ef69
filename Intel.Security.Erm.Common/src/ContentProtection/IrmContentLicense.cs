using System;
using System.Linq;
using ContentProtectionApiLib;
using System.Runtime.InteropServices;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class IrmContentLicense : IDisposable
    {
        public IrmContentLicense() { }
        public IrmContentLicense(string signedIssuanceLicense, UseLicenses useLicenses)
        {
            // The string and COM object are stored as given; Dispose releases UseLicenses.
            this.SignedIssuanceLicense = signedIssuanceLicense;
            this.UseLicenses = useLicenses;
        }

        public string SignedIssuanceLicense { get; set; }
        public UseLicenses UseLicenses { get; set; }

        public void Dispose()
        {
            // Failures are swallowed so Dispose never throws.
            try
            {
                //
                // If the underlying config object from ERM
                // was marshaled to a COM object, then make sure we
                // release it.  If the object was never marshaled (no RCW was created)
                // then we don't need to call Marshal.ReleaseComObject.  Doing so is an error.
                // 
                if (this.UseLicenses != null)
                {
                    Marshal.ReleaseComObject(this.UseLicenses);
                    // Clearing the property makes a second Dispose do nothing.
                    this.UseLicenses = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
