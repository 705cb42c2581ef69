/*
 * Lists GetUserNameEx name formats with the integer values passed to that function; numbers such
 * as 4, 5 and 11 have no member.
 */
namespace Intel.Security.Erm.Common.Client.UI.Forms.Directory
{
    /// <summary>
    /// Name formats of GetUserNameEx.
    /// </summary>
    enum EXTENDED_NAME_FORMAT : int
    {
        NameUnknown = 0,
        NameFullyQualifiedDN = 1,
        NameSamCompatible = 2,
        NameDisplay = 3,
        NameUniqueId = 6,
        NameCanonical = 7,
        NameUserPrincipal = 8,
        NameCanonicalEx = 9,
        NameServicePrincipal = 10,
        NameDnsDomain = 12
    }
}
