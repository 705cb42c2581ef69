/*
 * Wraps a COM IContentRight so it can be used as an enterprise content right. Dates and the name
 * pass straight through to the COM object, and the enum right is converted to and from its name
 * with EnterprisePolicyConstants. Dispose releases the COM reference.
 */
using System;
using System.Runtime.InteropServices;
using ContentProtectionApiLib;

namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    public class IrmContentRight : Intel.Security.Erm.Common.Policy.IEnterpriseContentRight, IDisposable
    {
        private IContentRight mRight;

        public IrmContentRight( IContentRight right ) {

            mRight = right ;
        }

        public System.DateTime DateFrom
        {
            get
            {
                return mRight.DateFrom;
            }
            set
            {
                mRight.DateFrom = value;
            }
        }

        public System.DateTime DateUntil
        {
            get
            {
                return mRight.DateUntil;
            }
            set
            {
                mRight.DateUntil = value;
            }
        }

        /// <summary>
        /// Only an Expired value of exactly 1 counts as expired; 0 or any other number reads as
        /// false.
        /// </summary>
        public bool Expired
        {
            get
            {
                if (mRight.Expired != 1)
                    return false;
                return true;
            }
        }

        public Intel.Security.Erm.Common.Policy.EnterpriseRightsEnum Right
        {
            get
            {
                return Intel.Security.Erm.Common.Policy.EnterprisePolicyConstants.RightValue( RightName );
            }
            // Converts the enum to its name and goes through RightName, so the COM object is
            // always given a name, never the enum value.
            set
            {
                string name = Intel.Security.Erm.Common.Policy.EnterprisePolicyConstants.RightName( value );
                RightName = name;
            }
        }

        public string RightName
        {
            get
            {
                string name;
                name =  mRight.RightName;
                
                return name;
            }
            set
            {
                // The converted value is discarded, but whatever RightValue does with the name
                // runs before the COM object is changed.
                Intel.Security.Erm.Common.Policy.EnterprisePolicyConstants.RightValue( value );
                mRight.RightName = value;
            }
        }


        #region IDisposable Members

        public void Dispose()
        {
            // Releases only when the wrapped object is a COM object; any exception from the
            // release is ignored.
            try
            {
                if( Marshal.IsComObject( mRight ) )
                {
                   Marshal.ReleaseComObject( mRight );
                }
            }
            catch( Exception )
            {
                // Do nothing
            }
        }

        #endregion
    }
}
