/*
 * Extends the legacy identity list with constructors from native or wrapped identities and with
 * LINQ filters that each return a new collection holding the same wrapper objects. Add skips an
 * item only when that exact wrapper is already present, so wrapping one native identity twice adds
 * two entries. The filters compare email and server after ToLower, and GetDistinctIdentities keeps
 * the newest identity for each service, server and email.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentProtectionApiLib;

namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    public class IrmIdentityCollection : LegacyIrmIdentityCollection, IDisposable
    {
        public IrmIdentityCollection() { }

        public IrmIdentityCollection(IEnumerable<ErmIdentity> identities)
        {
            foreach (ErmIdentity ermIdentity in identities)
            {
                this.Add(new IrmIdentity(ermIdentity));
            }
        }

        public IrmIdentityCollection(IEnumerable<IrmIdentity> identities)
        {
            foreach (IrmIdentity ermIdentity in identities)
            {
                this.Add(ermIdentity);
            }
        }


        /// <summary>
        /// Calls the ErmIdentities overload below, which wraps each native identity and passes it
        /// through the filtering Add.
        /// </summary>
        public IrmIdentityCollection(ErmIdentities identities)
        {
            this.AddRange(identities);
        }

        public void AddRange(ErmIdentities identities)
        {
            foreach (ErmIdentity ermIdentity in identities)
            {
                this.Add(new IrmIdentity(ermIdentity));
            }
        }

        /// <summary>
        /// Declared with new, so it hides List.Add instead of overriding it. Code holding the
        /// collection as a List&lt;IrmIdentity&gt; or a LegacyIrmIdentityCollection calls the base
        /// Add and skips this check.
        /// </summary>
        public new void Add(IrmIdentity identity)
        {
            if (!this.Contains(identity))
            {
                base.Add(identity);
            }
        }

        public IrmIdentity LatestIdentity
        {
            get
            {
                // The inner Max is evaluated again for every item, so the cost grows with the
                // square of the count. On an empty collection the filter never runs, so Max never
                // sees an empty sequence.
                var latestIdentities =
                    (from listItem
                    in this
                    where listItem.CreationDate == (
                            from dateItem in this
                            select dateItem.CreationDate).Max()
                    select listItem);

                // When several identities share the newest date, the first one in list order wins.
                if (latestIdentities.Count() > 0)
                {
                    return latestIdentities.ElementAt(0);
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the first identity whose hash matches, or null. If two identities had colliding
        /// hashes, the earlier one would be returned.
        /// </summary>
        public IrmIdentity GetIdentity(int uniqueIdenityHashCode)
        {
            foreach (IrmIdentity identity in this)
            {
                if (identity.UniqueIdentityHashCode == uniqueIdenityHashCode)
                {
                    return identity;
                }
            }

            return null;
        }

        public IrmIdentityCollection GetDistinctIdentities()
        {
            // Sorting newest first before Distinct matters, because Distinct keeps the first item
            // of each group. Two entries for one account created on different days leave only the
            // later one.
            var distinctIdentities = this.OrderByDescending(listItem => listItem.CreationDate).Distinct(new DistinctIdentity());

            return new IrmIdentityCollection(distinctIdentities);
        }

        /// <summary>
        /// Expired is checked against the current time for each item, so the result depends on when
        /// this is called.
        /// </summary>
        public IrmIdentityCollection GetIdentitiesByExpirationStatus(bool expired)
        {
            var first = from listItem
                            in this
                        where listItem.Expired == expired
                        select listItem;

            return new IrmIdentityCollection(first);
        }

        public IrmIdentityCollection GetIdentitiesByEmail(string email)
        {
            // ToLower runs on both sides, so a null argument or an identity with a null email
            // throws.
            var first = from listItem
                            in this
                        where listItem.EmailIdentity.ToLower() == email.ToLower()
                        select listItem;

            return new IrmIdentityCollection(first);
        }

        public IrmIdentityCollection GetIdentitiesByServer(string server)
        {
            var first = from listItem
                            in this
                        where listItem.ServerName.ToLower() == server.ToLower()
                        select listItem;

            return new IrmIdentityCollection(first);
        }

        public IrmIdentityCollection GetIdentitiesByServerAndEmail(string server, string email)
        {
            var first = from listItem
                            in this
                        where listItem.ServerName.ToLower() == server.ToLower()
                        && listItem.EmailIdentity.ToLower() == email.ToLower()
                        select listItem;

            return new IrmIdentityCollection(first);
        }

        /// <summary>
        /// Only forwards to the empty base Dispose. The contained identities are not disposed, so
        /// each keeps its native object until it is disposed itself.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
    }

    /// <summary>
    /// Treats two identities as equal when their service, server and email hash to the same value,
    /// ignoring the creation date. Since only hashes are compared, a hash collision also counts as
    /// equal.
    /// </summary>
    public class DistinctIdentity : IEqualityComparer<IrmIdentity>
    {
        public bool Equals(IrmIdentity a, IrmIdentity b)
        {
            return a.ServiceEmailIdentityHashCode == b.ServiceEmailIdentityHashCode;
        }

        public int GetHashCode(IrmIdentity obj)
        {
            return obj.ServiceEmailIdentityHashCode;
        }
    }
}
