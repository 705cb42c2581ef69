using System;
using System.Collections.Generic;
using System.Xml;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// A collection of IEnterprisePolicyIdentity objects.
    /// </summary>
    public class EnterprisePolicyIdentities : List<IEnterprisePolicyIdentity>, IEnterprisePolicyIdentities
    {
        #region Construction
        /// <summary>
        /// Initializes an empty instance of an EnterprisePolicyIdentities.
        /// </summary>
        public EnterprisePolicyIdentities()
        {
        }

        /// <summary>
        /// Initializes an instance of an EnterprisePolicyIdentities with the collection of policy identities specified in the supplied node.
        /// </summary>
        /// <param name="node">An XmlNode containing the policy Name that specified the collection of policy identities</param>
        public EnterprisePolicyIdentities(XmlNode node)
        {
            // Node text holds one or more entries, each starting with "LCID ". A null node throws
            // NullReferenceException.
            string policyName = node.InnerText;
            // Both separators are listed so the first entry and those after a semicolon split the
            // same way; empty parts are dropped.
            string[] policyNameParts = policyName.Split(new string[]{"LCID ",";LCID "}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string policyNamePart in policyNameParts)
            {
                Add(new EnterprisePolicyIdentity(policyNamePart));
            }
        }
        #endregion

        #region EnterprisePolicyIdentities Members

        /// <summary>
        /// Searches this policy identity collection for an IEnterprisePolicyIdentity Object that matches the Locale ID (LCID) specified.
        /// </summary>
        /// <param name="LCID">The LCID of the Identity Object to be returned.</param>
        /// <param name="policyIdentity">The IEnterprisePolicyIdentity Object that will be populated with the Identity that corresponds to the Locale ID (LCID) specifed in the LCID parameter</param>
        /// <returns>If an IEnterprisePolicyIdentity Object in the collection has an LCID property that matches the value of LCID, the policyIdentity parameter will be populated, and true will be returned.  Otherwise, false will be returned.</returns>
        public bool TryGet(int LCID, out IEnterprisePolicyIdentity policyIdentity)
        {
            policyIdentity = null;
            foreach (IEnterprisePolicyIdentity identity in this)
            {
                if (identity.LCID == LCID)
                {
                    policyIdentity = identity;
                    return true;
                }                    
            }
            return false;
        }
        #endregion
    }
}
