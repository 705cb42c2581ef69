/*
 * Pairs a user id with a collection of content rights and tests rights against that collection's
 * bitmasks.
 */
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    /// <summary>
    /// A user of an editable policy, with its rights.
    /// </summary>
    public class PermissionsPolicyUser : IEnterprisePolicyUser
    {
        public PermissionsPolicyUser(string userId, IEnterpriseContentRights contentRights)
        {
            UserId = userId;
            ContentRights = contentRights;
        }

        public IEnterpriseContentRights ContentRights { get; private set; }
        public string UserId { get; set; }
        public string UserIdType { get; set; }

        public bool HasRights(EnterpriseRightsEnum rights)
        {
            // Every requested bit must be present: asking for VIEW | EDIT when the mask holds only
            // VIEW gives false.
            return (ContentRights.EffectiveRightsMask & rights) == rights;
        }

        public bool HasRightsIgnoreExpiration(EnterpriseRightsEnum rights)
        {
            // The same test against the mask that ignores expiration, so expired rights still
            // count.
            return (ContentRights.EffectiveRightsMaskIgnoreExpiration & rights) == rights;
        }
    }
}
