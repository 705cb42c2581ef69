/*
 * Static helpers for enterprise rights: a placeholder date that means "not set", conversion
 * between EnterpriseRightsEnum values and their names, and splitting a combined rights mask into
 * single rights.
 */
using System;

namespace Intel.Security.Erm.Common.Policy
{
    public class EnterprisePolicyConstants
    {
        public static DateTime DateNotSet
        {
            get
            {
                //db Stores its DateTime values as the number of days since 1899-12-30
                return new DateTime(1899, 12, 30, 0, 0, 0);
            }
        }

        public static string RightName(EnterpriseRightsEnum right)
        {
            // Enum.GetName returns null when the value matches no single named member, such as an
            // unnamed combination of flags.
            return Enum.GetName(typeof(EnterpriseRightsEnum), right);
        }

        public static EnterpriseRightsEnum RightValue(string right)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name.
            return (EnterpriseRightsEnum) Enum.Parse(typeof(EnterpriseRightsEnum), right);
        }

        public static EnterpriseRightsEnumList ParseRights(EnterpriseRightsEnum rights)
        {
            EnterpriseRightsEnumList rightsEnums = new EnterpriseRightsEnumList();
            foreach (Object enumValue in Enum.GetValues(typeof(EnterpriseRightsEnum)))
            {
                EnterpriseRightsEnum right = (EnterpriseRightsEnum)enumValue;
                // A member is kept when all its bits are set in rights, so any zero-valued member
                // passes for every input.
                if ((right & rights) == right)
                    rightsEnums.Add(right);
            }
            return rightsEnums;
        }
    }
}
