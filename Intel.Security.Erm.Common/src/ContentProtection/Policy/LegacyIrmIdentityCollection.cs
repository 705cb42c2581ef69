using System;
using System.Collections.Generic;
using ContentProtectionApiLib;

namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    /// <summary>
    /// THIS IS THE DEPRECATED IDENTITY COLLECTION USED ON SP1 BUILDS ONLY
    /// </summary>
    public class LegacyIrmIdentityCollection : List<IrmIdentity>, IDisposable
    {
        public LegacyIrmIdentityCollection() { }

        public LegacyIrmIdentityCollection(ErmIdentities identities)
        {
            foreach (ErmIdentity ermIdentity in identities)
            {
                this.AddIdentity(new IrmIdentity(ermIdentity));
            }
        }

        /// <summary>
        /// Keeps one identity per UniqueIdentifier, compared ignoring case. A newer CreationDate
        /// replaces the old entry, moving it to the end of the list; an equal or older one is
        /// dropped.
        /// </summary>
        public void AddIdentity(IrmIdentity identity)
        {
            //if there is already an identity with that unique identifier then replace it if this date is newer
            IrmIdentity oldIdentity = this.GetIdentity(identity.UniqueIdentifier);

            if (oldIdentity != null)
            {
                if (identity.CreationDate > oldIdentity.CreationDate)
                {
                    //remove the old identity and add the new one
                    this.Remove(oldIdentity);
                    this.Add(identity);
                }
            }
            else
            {
                this.Add(identity);
            }
        }

        /// <summary>
        /// Returns the default IrmIdentity, or null if there is no default identity
        /// </summary>
        public IrmIdentity DefaultIdentity
        {
            get
            {
                IrmIdentity identity = null;
                // The bool result is ignored because a null identity already means there is no
                // default.
                bool result = this.TryGetDefaultIdentity(out identity);
                return identity;
            }
        }

        /// <summary>
        /// Returns the default IrmIdentity, or the only IrmIdentity if there is only one IrmIdentity in the collection 
        /// (this handles cases where there is no default identity proclaimed but there is only one to begin with
        /// </summary>
        public IrmIdentity DefaultOrSingleIdentity
        {
            get
            {
                IrmIdentity identity = this.DefaultIdentity;

                if (identity == null)
                {
                    // An empty collection, or several identities with no default, yields null.
                    if (this.Count == 1)
                    {
                        identity = this[0];
                    }
                }

                return identity;
            }
        }

        public bool TryGetDefaultIdentity(out IrmIdentity identity)
        {
            identity = null;

            // Returns the first identity marked Default, in list order.
            foreach (IrmIdentity item in this)
            {
                if (item.Default)
                {
                    identity = item;
                    return true;
                }
            }

            return false;
        }

        public bool IdentityExists(IrmIdentity identity)
        {
            foreach (IrmIdentity item in this)
            {
                if (item.UniqueIdentifier.Equals(identity.UniqueIdentifier, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public IrmIdentity GetIdentity(string uniqueIdentifier)
        {
            foreach (IrmIdentity identity in this)
            {
                // A null uniqueIdentifier throws NullReferenceException.
                if (uniqueIdentifier.Equals(identity.UniqueIdentifier, StringComparison.InvariantCultureIgnoreCase))
                {
                    return identity;
                }
            }

            return null;
        }

        public virtual void Dispose()
        {
        }
    }
}
