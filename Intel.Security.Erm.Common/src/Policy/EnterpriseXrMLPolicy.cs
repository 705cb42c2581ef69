using System;
using System.Xml;
using System.IO;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// Represents an Enterprise Policy.
    /// </summary>
    public class EnterpriseXrMLPolicy : IEnterpriseXrMLPolicy
    {
        #region Construction

        /// <summary>
        /// Initializes a default instance of an EnterpriseXrMLPolicy Object.
        /// </summary>
        public EnterpriseXrMLPolicy()
        {
        }

        /// <summary>
        /// Initializes an instance of an EnterpriseXrMLPolicy Object by loading the Xrml file at xrmlFile.
        /// </summary>
        /// <param name="xrmlFile"></param>
        public EnterpriseXrMLPolicy(string xrmlFile)
        {
            // XmlResolver is null, so external entities and DTDs are not fetched.
            XmlDocument xrmlDocument = new XmlDocument();
            xrmlDocument.XmlResolver = null;
            // The argument is a file path if such a file exists; otherwise it is parsed as XML
            // text.
            if (File.Exists(xrmlFile))
            {
                xrmlDocument.Load(xrmlFile);                
            }
            else
            {
                xrmlDocument.LoadXml(xrmlFile);
            }
            ParseXrML(xrmlDocument);
            // Stores the argument even when it was XML text, so PolicyFile then holds markup
            // rather than a path.
            PolicyFile = xrmlFile;
        }

        /// <summary>
        /// Initializes an instance of an EnterpriseXrMLPolicy Object by parsinng the contents of structure contained in xrmlDocument.
        /// </summary>
        /// <param name="xrmlDocument"></param>
        public EnterpriseXrMLPolicy(XmlDocument xrmlDocument)
        {
            ParseXrML(xrmlDocument);
        }
        /// <summary>
        /// Initializes an EnterpriseXrMLPolicy object given the full xml string for the policy
        /// </summary>
        /// <param name="xrml">The full xml string, valid to the Policy xml schema</param>
        /// <returns>Returns an EnterpriseXrMLPolicy object</returns>
        public static EnterpriseXrMLPolicy CreateByXrML(string xrml)
        {
            // Same rule as the string constructor: no external resolution.
            XmlDocument xrmlDocument = new XmlDocument();
            xrmlDocument.XmlResolver = null;
            xrmlDocument.LoadXml(xrml);
            return new EnterpriseXrMLPolicy(xrmlDocument);
        }

        #endregion

        /// <summary>
        /// Parse the XrML String setting the various properties of the enterprise policy
        /// </summary>
        /// <param name="xrmlDocument"></param>
        public void ParseXrML(XmlDocument xrmlDocument)
        {
            XmlNode policyIdNode = xrmlDocument.SelectSingleNode("/XrML/BODY/DESCRIPTOR/OBJECT/ID");
            PolicyUniqueIdentifier = policyIdNode.InnerText;

            XmlNode policyNameNode = xrmlDocument.SelectSingleNode("/XrML/BODY/DESCRIPTOR/OBJECT/NAME");
            PolicyIdentities = new EnterprisePolicyIdentities(policyNameNode);

            // Matches on the id attribute being exactly APPSPECIFIC; each matching node becomes
            // one entry.
            XmlNodeList appDataNodes = xrmlDocument.SelectNodes("/XrML/BODY/AUTHENTICATEDDATA[@id=\"APPSPECIFIC\"]");
            ApplicationSpecificData = new ApplicationSpecificData(appDataNodes);

            // Kept so XrML returns the document as parsed.
            mXrmlDocument = xrmlDocument;
        }

        /// <summary>
        /// The path to the file contianing the Policy
        /// </summary>
        public string PolicyFile { get; set; }

        /// <summary>
        /// A unique identifier for this policy.
        /// </summary>
        public string PolicyUniqueIdentifier
        {
            get
            {
                return mPolicyUniqueIdentifier;
            }
            set
            {
                mPolicyUniqueIdentifier = value;
            }
        }

        /// <summary>
        /// A collection of names for the policy where each name is in a different locale.
        /// </summary>
        public IEnterprisePolicyIdentities PolicyIdentities
        {
            get
            {
                return mPolicyIdentities;
            }
            set
            {
                mPolicyIdentities = value;
            }
        }

        /// <summary>
        /// Contains the application specific portion of the policy.
        /// </summary>
        public IApplicationSpecificData ApplicationSpecificData
        {
            get
            {
                return mApplicationSpecificData;
            }
            set
            {
                mApplicationSpecificData = value;
            }
        }

        /// <summary>
        /// Empty string for a policy built with the default constructor.
        /// </summary>
        public string XrML
        {
            get 
            {
                if (mXrmlDocument != null)
                {
                    return mXrmlDocument.OuterXml;
                }
                return "";
            }
        }

        #region Private Members
        private IEnterprisePolicyIdentities mPolicyIdentities;
        private IApplicationSpecificData mApplicationSpecificData;
        private XmlDocument mXrmlDocument;
        private string mPolicyUniqueIdentifier;
        #endregion
    }
}
