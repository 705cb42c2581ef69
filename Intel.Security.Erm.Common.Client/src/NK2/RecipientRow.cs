using System;

namespace Intel.Security.Erm.Common.Client.NK2
{
    /// <summary>
    /// One recipient of the mail program's nickname cache. Public properties, since the hint list
    /// binds them.
    /// </summary>
    public class RecipientRow
    {
        public RecipientRow()
        {
            EntryId = new byte[0];
            NickName = DisplayName = AddressType = EmailAddress = SmtpAddress = DropDownDisplayName = Alias = "";
        }

        public byte[] EntryId { get; set; }
        public RecipientType ObjectType { get; set; }
        public long Weight { get; set; }
        public string NickName { get; set; }
        public string DisplayName { get; set; }
        public string AddressType { get; set; }
        public string EmailAddress { get; set; }
        public string SmtpAddress { get; set; }
        public string DropDownDisplayName { get; set; }
        public string Alias { get; set; }

        /// <summary>The first name within the display name: "Last, First" or "First Last".</summary>
        public string FirstName
        {
            get
            {
                string name = DisplayName.Trim();
                int comma = name.IndexOf(',');
                if (comma >= 0)
                {
                    name = name.Substring(comma + 1).Trim();
                }
                int space = name.IndexOf(' ');
                return space >= 0 ? name.Substring(0, space) : name;
            }
        }

        /// <summary>The SMTP address, else the e-mail address when its type is SMTP, else "".</summary>
        public string EffectiveEmailAddress
        {
            get
            {
                if (SmtpAddress.Length > 0)
                {
                    return SmtpAddress;
                }
                return string.Equals(AddressType, "SMTP", StringComparison.OrdinalIgnoreCase) ? EmailAddress : "";
            }
        }
    }
}
