using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    /// <summary>
    /// A user with the access level the dialogs show: "Read" (view), "Change" (view, copy, edit and save),
    /// "Full Control" (owner), or "Custom" for any other set of rights.
    /// </summary>
    public class UserAccessLevel
    {
        public const string Read = "Read";
        public const string Change = "Change";
        public const string FullControl = "Full Control";
        public const string Custom = "Custom";

        public UserAccessLevel(string name, string accessLevel)
        {
            Name = name;
            AccessLevel = accessLevel;
        }

        public string Name { get; set; }
        public string AccessLevel { get; set; }

        /// <summary>The level of the rights that have not expired.</summary>
        public static string GetAccessLevel(IEnterprisePolicyUser user)
        {
            return Level(user.ContentRights.EffectiveRightsMask);
        }

        public static string GetAccessLevelIgnoreExpiration(IEnterprisePolicyUser user)
        {
            return Level(user.ContentRights.EffectiveRightsMaskIgnoreExpiration);
        }

        /// <summary>Replaces the user's rights with those of the level; "Custom" leaves them as they are.</summary>
        public static void SetAccessLevel(IEnterprisePolicyUser user, string accessLevel)
        {
            EnterpriseRightsEnum[] rights;
            switch (accessLevel)
            {
                case Read:
                    rights = new[] { EnterpriseRightsEnum.VIEW };
                    break;
                case Change:
                    rights = new[] { EnterpriseRightsEnum.VIEW, EnterpriseRightsEnum.EXTRACT, EnterpriseRightsEnum.EDIT, EnterpriseRightsEnum.DOCEDIT };
                    break;
                case FullControl:
                    rights = new[] { EnterpriseRightsEnum.OWNER };
                    break;
                default:
                    return;
            }

            user.ContentRights.Clear();
            foreach (EnterpriseRightsEnum right in rights)
            {
                user.ContentRights.Add(new PermissionsPolicyUserRight(right));
            }
        }

        private static string Level(EnterpriseRightsEnum mask)
        {
            if ((mask & EnterpriseRightsEnum.OWNER) == EnterpriseRightsEnum.OWNER)
            {
                return FullControl;
            }
            if ((mask & EnterpriseRightsEnum.CHANGE) == EnterpriseRightsEnum.CHANGE)
            {
                return Change;
            }
            if ((mask & (EnterpriseRightsEnum.VIEW | EnterpriseRightsEnum.EDIT | EnterpriseRightsEnum.DOCEDIT)) == EnterpriseRightsEnum.VIEW)
            {
                return Read;
            }
            return Custom;
        }
    }
}
