/*
 * Recipient kinds that the object-type property sets: a single user or a list.
 */
namespace Intel.Security.Erm.Common.Client.NK2
{
    public enum RecipientType
    {
        MailUser = 0,
        DistributionList = 1
    }
}
