using System;
using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// A base class for a collection of IEnterprisePolicyUser
    /// </summary>
    public abstract class EnterprisePolicyUsers : List<IEnterprisePolicyUser>, IEnterprisePolicyUsers
    {
        public EnterprisePolicyUsers()
        {
        }

        /// <summary>
        /// Searches the list for a user with the specified id.
        /// </summary>
        /// <param name="userId">The id of the user</param>
        /// <param name="policyUser">An IEnterprisePolicyUser object that will be set toe the policy user with the specified userId if it is found in the list</param>
        /// <returns>Returns true if an IEnterprisePolicyUser object has a UserId property that matches userId.</returns>
        public bool TryGet(string userId, out IEnterprisePolicyUser policyUser)
        {
            policyUser = null;
            foreach (IEnterprisePolicyUser erm in this)
            {
                if (erm.UserId.Equals(userId, StringComparison.InvariantCultureIgnoreCase))
                {
                    policyUser = erm;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the IEnterprisePolicyUser object with a UserId value of userId.
        /// </summary>
        /// <param name="userId">The user id of the policy user object to be returned.</param>
        public IEnterprisePolicyUser this[string userId]
        {
            get
            {
                IEnterprisePolicyUser policyUser;
                if(TryGet(userId, out policyUser))
                {
                    return policyUser;
                }
                throw new Exception(string.Format("User [{0}] is not a member of this policy.", userId));
            }
        }

        /// <summary>
        /// Removes the IEnterprisePolicyUser object from the list that has a UserId property that matches userId.
        /// </summary>
        /// <param name="userId">The id of the user</param>
        public void RemoveUser(string userId)
        {
            IEnterprisePolicyUser user;
            if(TryGet(userId, out user))
            {
                Remove(user);
            }
        }
    }
}
