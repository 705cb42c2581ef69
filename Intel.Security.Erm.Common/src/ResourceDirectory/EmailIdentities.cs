/*
 * Holds a list of email addresses and renders it either as a string joined by a separator or as an
 * XML address list. AddIdentities merges another list and skips addresses already present, using
 * exact case-sensitive matching, while plain Add still allows duplicates.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Intel.Security.Erm.Common.ResourceDirectory
{
    public class EmailIdentities : List<string> 
    {
        public void AddIdentities(EmailIdentities emails)
        {
            foreach (string email in emails)
            {
                if (!this.Contains(email))
                {
                    this.Add(email);
                }
            }
        }

        public string ToSpaceSeparatedString()
        {
            return this.ToSeparatedString(" ");
        }

        public string ToSeparatedString(string separator)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string item in this)
            {
                // The separator follows every item, including the last. ["a","b"] with " " gives
                // "a b ", and an empty list gives an empty string.
                sb.Append(item + separator);
            }

            return sb.ToString();
        }

        public string ToXml()
        {
            XmlElement node = null;
            StringBuilder builder = new StringBuilder();
            string xml = "";

            StringWriter writer = null;
            try
            {
                XmlDocument newNode = new XmlDocument();
                writer = new StringWriter(builder);

                var addressListNode = newNode.CreateElement("addresslist");
                newNode.AppendChild(addressListNode);

                foreach (string email in this)
                {
                    // Each address becomes an address element with the email in its value
                    // attribute, escaped by XmlDocument. An empty list yields an empty addresslist
                    // root.
                    node = newNode.CreateElement("address");
                    node.SetAttribute("value", email);
                    addressListNode.AppendChild(node);
                }

                newNode.Save(writer);
                xml = builder.ToString();
                return xml;
            }
            finally
            {
                // The finally closes the writer whether or not building the XML fails, and the
                // result string has already been copied out of the builder by then.
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }
    }
}
