// Stand-in for the rights-management client's interop (ContentProtectionApiLib) and its server:
// a rights policy, written to and read from XrML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace ContentProtectionApiLib
{
    public class PolicyTemplate
    {
        private const string OfficialType = "Microsoft Official Rights Template";
        private const string LabelType = "Microsoft Rights Label";
        /// <summary>
        /// An unset date is held as the OLE Automation zero date; IsDateSet also treats
        /// DateTime.MinValue and any earlier date as unset.
        /// </summary>
        private static readonly DateTime NotSet = new DateTime(1899, 12, 30);

        private readonly PolicyTemplateUsers _users = new PolicyTemplateUsers();

        public PolicyTemplate()
        {
            Id = Guid.NewGuid().ToString("B").ToUpperInvariant();
            ContentExpirationDate = NotSet;
            ApplicationData = new Dictionary<string, string>();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string RightsRequestUrl { get; set; }
        public DateTime ContentExpirationDate { get; set; }
        public bool IsOfficial { get; set; }
        internal Dictionary<string, string> ApplicationData { get; private set; }

        public PolicyTemplateUsers PolicyTemplateUsers
        {
            get { return _users; }
        }

        /// <summary>
        /// The flags are ignored, and a repeated name replaces the value stored before.
        /// </summary>
        public void SetApplicationSpecificData(string name, string value, int flags)
        {
            ApplicationData[name] = value;
        }

        internal static bool IsDateSet(DateTime date)
        {
            return date > NotSet && date != DateTime.MinValue;
        }

        public string GetXrmlTemplate()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement body = Append(Append(doc, "XrML"), "BODY");
            body.SetAttribute("type", IsOfficial ? OfficialType : LabelType);
            Append(body, "ISSUEDTIME").InnerText = Format(DateTime.UtcNow);

            XmlElement descriptor = Append(Append(body, "DESCRIPTOR"), "OBJECT");
            Append(descriptor, "ID").InnerText = Id;
            // The name element carries only the current culture's LCID, with fixed English text
            // standing in for an empty name or description.
            Append(descriptor, "NAME").InnerText = string.Format("LCID {0}:NAME {1}:DESCRIPTION {2};",
                CultureInfo.CurrentCulture.LCID, Text(Name, "Restricted Access"), Text(Description, "Permission is currently restricted. Only specified users can access this content."));

            if (!string.IsNullOrEmpty(RightsRequestUrl))
            {
                XmlElement address = Append(Append(Append(body, "DISTRIBUTIONPOINT"), "OBJECT"), "ADDRESS");
                address.SetAttribute("type", "URL");
                address.InnerText = RightsRequestUrl;
            }

            if (IsDateSet(ContentExpirationDate))
            {
                Append(Append(body, "VALIDITYTIME"), "UNTIL").InnerText = Format(ContentExpirationDate);
            }

            XmlElement rightsList = Append(Append(Append(body, "WORK"), "RIGHTSGROUP"), "RIGHTSLIST");
            ((XmlElement)rightsList.ParentNode).SetAttribute("name", "Main-Rights");
            foreach (PolicyTemplateUser user in _users)
            {
                foreach (ContentRight right in user.Rights)
                {
                    XmlElement rightNode = Append(rightsList, "RIGHT");
                    rightNode.SetAttribute("name", right.RightName);
                    XmlElement conditions = Append(rightNode, "CONDITIONLIST");
                    XmlElement principal = Append(Append(conditions, "ACCESS"), "PRINCIPAL");
                    XmlElement principalObject = Append(principal, "OBJECT");
                    principalObject.SetAttribute("type", user.UserIdType ?? "Internet-Email");
                    Append(principalObject, "NAME").InnerText = user.UserId;
                    if (IsDateSet(right.DateFrom) || IsDateSet(right.DateUntil))
                    {
                        XmlElement range = Append(conditions, "RANGETIME");
                        Append(range, "FROM").InnerText = Format(right.DateFrom);
                        Append(range, "UNTIL").InnerText = Format(right.DateUntil);
                    }
                }
            }

            foreach (KeyValuePair<string, string> data in ApplicationData)
            {
                XmlElement node = Append(body, "AUTHENTICATEDDATA");
                node.SetAttribute("id", "APPSPECIFIC");
                node.SetAttribute("name", data.Key);
                node.InnerText = data.Value;
            }

            return doc.OuterXml;
        }

        /// <summary>Reads a policy from XrML: an official template, a template of this stand-in, or a license.</summary>
        internal static PolicyTemplate FromXrml(string xrml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xrml);
            PolicyTemplate policy = new PolicyTemplate();

            XmlElement body = (XmlElement)doc.SelectSingleNode("/XrML/BODY");
            policy.IsOfficial = body.GetAttribute("type") == OfficialType;
            policy.Id = Inner(body, "DESCRIPTOR/OBJECT/ID") ?? policy.Id;

            // "LCID n:NAME x:DESCRIPTION y;" - the first language's name and description.
            string name = Inner(body, "DESCRIPTOR/OBJECT/NAME") ?? "";
            int nameAt = name.IndexOf(":NAME ", StringComparison.Ordinal);
            int descriptionAt = name.IndexOf(":DESCRIPTION ", StringComparison.Ordinal);
            if (nameAt >= 0 && descriptionAt > nameAt)
            {
                policy.Name = name.Substring(nameAt + 6, descriptionAt - nameAt - 6).Trim();
                string description = name.Substring(descriptionAt + 13);
                int end = description.IndexOf(";LCID ", StringComparison.Ordinal);
                policy.Description = (end >= 0 ? description.Substring(0, end) : description).Trim('\n', ' ', ';');
            }

            policy.RightsRequestUrl = Inner(body, "DISTRIBUTIONPOINT/OBJECT/ADDRESS");
            string until = Inner(body, "VALIDITYTIME/UNTIL");
            if (until != null)
            {
                policy.ContentExpirationDate = Parse(until);
            }

            foreach (XmlNode rightNode in body.SelectNodes("WORK/RIGHTSGROUP/RIGHTSLIST/*"))
            {
                string rightName = rightNode.Name == "RIGHT" ? ((XmlElement)rightNode).GetAttribute("name") : rightNode.Name;
                string from = Inner(rightNode, "CONDITIONLIST/RANGETIME/FROM");
                string to = Inner(rightNode, "CONDITIONLIST/RANGETIME/UNTIL");
                foreach (XmlNode principal in rightNode.SelectNodes("CONDITIONLIST/ACCESS/PRINCIPAL/OBJECT"))
                {
                    string userId = Inner(principal, "NAME") ?? Inner(principal, "ID");
                    PolicyTemplateUser user = policy._users.Find(u => string.Equals(u.UserId, userId, StringComparison.OrdinalIgnoreCase));
                    if (user == null)
                    {
                        user = policy._users.AddPolicyTemplateUser();
                        user.UserId = userId;
                        user.UserIdType = ((XmlElement)principal).GetAttribute("type");
                    }

                    ContentRight right = user.Rights.AddContentRight();
                    right.RightName = rightName;
                    // A right without a time range gets NotSet for both ends, so GetXrmlTemplate
                    // writes no RANGETIME for it.
                    right.DateFrom = from == null ? NotSet : Parse(from);
                    right.DateUntil = to == null ? NotSet : Parse(to);
                }
            }

            foreach (XmlElement data in body.SelectNodes("AUTHENTICATEDDATA[@id=\"APPSPECIFIC\"]"))
            {
                policy.ApplicationData[data.GetAttribute("name")] = data.InnerText;
            }

            return policy;
        }

        private static XmlElement Append(XmlNode parent, string name)
        {
            XmlDocument doc = parent as XmlDocument ?? parent.OwnerDocument;
            return (XmlElement)parent.AppendChild(doc.CreateElement(name));
        }

        private static string Inner(XmlNode node, string path)
        {
            XmlNode found = node.SelectSingleNode(path);
            return found == null ? null : found.InnerText;
        }

        private static string Text(string value, string fallback)
        {
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        private static string Format(DateTime date)
        {
            // Dates are written as given, with no zone marker, so Parse reads them back with an
            // unspecified kind, even the UTC issue time.
            return date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static DateTime Parse(string date)
        {
            return DateTime.Parse(date, CultureInfo.InvariantCulture);
        }
    }
}
