/*
 * Wraps a COM policy-template user behind the enterprise policy user interface. UserId and
 * UserIdType read and write straight through to the wrapped object. Rights checks go through a
 * rights wrapper that is built once in the constructor. Dispose releases the COM reference.
 */
using System;
using System.Runtime.InteropServices;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    public class IrmPolicyUser : IEnterprisePolicyUser, IDisposable
    {
        private ContentProtectionApiLib.IPolicyTemplateUser mUser;
        private IEnterpriseContentRights mContentRights;
        
        public IrmPolicyUser(ContentProtectionApiLib.IPolicyTemplateUser user)
        {
            mUser = user;
            mContentRights = new IrmContentRights(user.ContentRights);
        }

        public IEnterpriseContentRights ContentRights => mContentRights;

        public string UserId { get { return mUser.UserId; } set { mUser.UserId = value; } }
        public string UserIdType { get { return mUser.UserIdType; } set { mUser.UserIdType = value; } }
        /// <summary>
        /// True only when every requested bit is set in the effective mask, so for a combined flag
        /// one missing bit makes the result false.
        /// </summary>
        public bool HasRights(EnterpriseRightsEnum rights) { return (ContentRights.EffectiveRightsMask & rights) == rights; }
        /// <summary>
        /// Same bit test, but against the mask that disregards expiration, so rights that have
        /// lapsed still count here.
        /// </summary>
        public bool HasRightsIgnoreExpiration(EnterpriseRightsEnum rights) { return (ContentRights.EffectiveRightsMaskIgnoreExpiration & rights) == rights; }

        public void Dispose()
        {
            try
            {
                // Releases only when the object is a runtime-callable wrapper, and any exception
                // here is swallowed so Dispose does not throw.
                if (Marshal.IsComObject(mUser))
                    Marshal.ReleaseComObject(mUser);
            }
            catch (Exception)
            {
            }
        }
    }
}
