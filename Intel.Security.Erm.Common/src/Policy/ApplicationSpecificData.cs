using System;
using System.Collections.Generic;
using System.Xml;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// A dictionary the key/value pair data found in the application specific parts of an EnterpriseXrMLPolicy xml document.
    /// </summary>
    public class ApplicationSpecificData : Dictionary<string,string>, IApplicationSpecificData
    {
        /// <summary>
        /// Initializes a new instance of the ApplicationSpecificData class.
        /// </summary>
        public ApplicationSpecificData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ApplicationSpecificData class containing the key/value pair data found in appDataNodes.
        /// </summary>
        /// <param name="appDataNodes">An Xml block containing the application specific xml</param>
        public ApplicationSpecificData(XmlNodeList appDataNodes)
        {
            foreach (XmlNode node in appDataNodes)
            {
                try
                {
                    Add(node.Attributes["name"].Value,node.InnerText);
                }
                catch (Exception)
                {
                    //ignore error, it's ok if the Application isn't there if we are putting in our own.
                    //A node without a name, or with a name already added, is skipped alone.
                }
            }
        }   
    }
}
