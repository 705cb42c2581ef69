using System;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// Describes a named, and optionally, localized identity for a policy object.
    /// </summary>
    public class EnterprisePolicyIdentity : IEnterprisePolicyIdentity
    {
        #region Construction

        /// <summary>
        /// Initializes a default instance of an EnterprisePolicyIdentity object
        /// </summary>
        public EnterprisePolicyIdentity()
        {}

        /// <summary>
        /// Initialized an instance of an EnterprisePolicyIdentity object with the contents of the rawIdentity string.
        /// </summary>
        /// <param name="rawIdentity">A string containing the specification for the policy identity object</param>
        public EnterprisePolicyIdentity(string rawIdentity)
        {
            // Expects text like "1033:NAME x:DESCRIPTION y". Throws if the LCID is not a number or
            // if the name or description part is missing, including when either is empty, since
            // empty parts are dropped.
            string[] stringParts = rawIdentity.Split(new string[]{":NAME ",":DESCRIPTION "}, StringSplitOptions.RemoveEmptyEntries);
            LCID = Int32.Parse(stringParts[0]);
            // Removes the newlines, spaces and semicolons that surround a part in the source text.
            Name = stringParts[1].Trim(new char[] { '\n', ' ', ';' });
            Description = stringParts[2].Trim(new char[] { '\n', ' ', ';' });
        }
        #endregion

        #region EnterprisePolicyIdentity Members

        /// <summary>
        /// The Locale Identifier for this policy identity.
        /// </summary>
        public int LCID { get; set; }

        /// <summary>
        /// The name of this policy identity
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// A description of this policy identity
        /// </summary>
        public string Description { get; set; }
        #endregion
    }
}
