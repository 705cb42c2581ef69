/*
 * Reads an XrML rights document through a tree of small read-only wrappers, each over a deep clone
 * of an XML node. XrML holds the cloned root, and each property runs an XPath query on every
 * access, returning a new wrapper or null when the element is absent. Wrappers for BODY children
 * such as WORK, ISSUER and DESCRIPTOR expose their own children the same way, down to rights
 * lists, conditions and principals. Collections are filled once in their constructors from
 * matching child elements. Most attribute reads turn a missing attribute into null, while date
 * text that does not parse throws.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// Rights Managment eXtensible Rights Markup Language (XrML) is an extension to XML to 
    /// describe rights associated with directory services resources,messages, 
    /// documents or web pages in Windows Rights Management Server accessible IRM protected content.
    /// </summary>
    public class XrML
    {
        public XrML( XmlNode node )
        {
            this.Initialize( node );
        }

        /// <summary>
        /// Loads the whole file with XmlDocument.Load, which throws on a missing file or malformed
        /// XML, and passes the document itself in as the root node.
        /// </summary>
        public XrML( string xmlFilePath )
        {
            XmlDocument doc = new XmlDocument();
            doc.Load( xmlFilePath );
            this.Initialize( doc );
        }

        /// <summary>
        /// Public, so it can also replace NativeNode on an existing instance; a null node throws
        /// before anything changes.
        /// </summary>
        public void Initialize(XmlNode node)
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }

            // clone to prevent remote disposal
            this.NativeNode = node.CloneNode( true );
        }

        /// <summary>
        /// Computed from two values: the type attribute of BODY and, for LICENSE only, the type
        /// attribute of BODY/DESCRIPTOR/OBJECT. For example, a BODY typed LICENSE whose descriptor
        /// object is typed Server-Licensor-Certificate gives ServerLicensorCertificate. A LICENSE
        /// with no descriptor, an unlisted type, or no BODY at all gives Unknown. All matches are
        /// exact and case-sensitive.
        /// </summary>
        public XrMLContentType ContentType
        {
            get
            {
                XrMLContentType contentType = XrMLContentType.Unknown;
                if( this.Type != null )
                {
                    switch( this.Type )
                    {
                        // LICENSE alone needs the nested descriptor check, because five different
                        // results share that BODY type; the rights label and official template
                        // types are decided by BODY alone.
                        case "LICENSE" :
                            if( this.Descriptor             != null  &&
                                this.Descriptor.Descriptor  != null  && 
                                this.Descriptor.Descriptor.Type != null )
                            {
                                switch( this.Descriptor.Descriptor.Type )
                                {
                                    case "Content-License":
                                        contentType = XrMLContentType.ContentLicense;
                                        break;
                                    case "Group-Identity-Credential":
                                        contentType = XrMLContentType.GroupIdentityCredential;
                                        break;
                                    case "Client-Licensor-Certificate":
                                        contentType = XrMLContentType.ClientLicensorCertificate;
                                        break;
                                    case "Server-Licensor-Certificate":
                                        contentType = XrMLContentType.ServerLicensorCertificate;
                                        break;
                                    case "DRM-CA-Certificate":
                                        contentType = XrMLContentType.DrmCaCertificate;
                                        break;
                                }
                            }
                            break;
                        case "Microsoft Rights Label":
                            contentType = XrMLContentType.RightsLabel;
                            break;
                        case "Microsoft Official Rights Template":
                            contentType = XrMLContentType.OfficialRightsTemplate;
                            break;
                    }
                }
                return contentType;
            }
        }

        public string Type
        {
            get
            {
                // The descriptor search takes the first BODY element in document order, not only a
                // direct child of the root.
                XmlNode bodyNode = this.NativeNode.SelectSingleNode( "//BODY" );
                if( bodyNode != null )
                {
                    // A missing attribute makes the string indexer return null and .Value throw;
                    // the catch turns that into a null result.
                    try
                    {
                        return bodyNode.Attributes[ "type" ].Value;
                    }
                    catch( Exception ) { }
                }
                return null;
            }
        }

        /// <summary>
        /// Read the same way as Type, from the version attribute of BODY.
        /// </summary>
        public string Version
        {
            get
            {
                XmlNode bodyNode = this.NativeNode.SelectSingleNode( "//BODY" );
                if( bodyNode != null )
                {
                    try
                    {
                        return bodyNode.Attributes[ "version" ].Value;
                    }
                    catch( Exception ) { }
                }
                return null;
            }
        }

        public DateTime? Issued
        {
            get
            {
                XmlNode issuedTimeNode = this.NativeNode.SelectSingleNode( "//BODY/ISSUEDTIME" );
                if( issuedTimeNode != null )
                {
                    // Every T is replaced with a space, so an ISO-style value with T between date
                    // and time reads as date, space, time. DateTime.Parse then uses the current
                    // culture and throws FormatException on text it cannot read.
                    string date = issuedTimeNode.InnerText.Replace( "T", " " );
                    return DateTime.Parse( date );
                }
                return null;
            }
        }

        /// <summary>
        /// Returned as XrMLDescriptor so its Descriptor property reaches the OBJECT child that
        /// ContentType inspects.
        /// </summary>
        public XrMLDescriptor Descriptor
        {
            get
            {
                XmlNode descriptorNode = this.NativeNode.SelectSingleNode( "//BODY/DESCRIPTOR" );
                if( descriptorNode != null )
                {
                    return new XrMLDescriptor( descriptorNode );
                }
                return null;
            }
        }

        /// <summary>
        /// Set to a deep clone by Initialize; every other XrML property reads from it, so replacing
        /// it changes all later results.
        /// </summary>
        public XmlNode NativeNode
        {
            get;
            set;
        }

        /// <summary>
        /// Each wrapper property builds a new object from a fresh clone on every call, so results
        /// are snapshots; changing one affects neither NativeNode nor another call.
        /// </summary>
        public XrMLValidityTime ValidityTime
        {
            get
            {
                XmlNode validityTimeNode = this.NativeNode.SelectSingleNode( "//BODY/VALIDITYTIME" );
                if( validityTimeNode != null )
                {
                    return new XrMLValidityTime( validityTimeNode );
                }
                return null;
            }
        }

        public XrMLIssuer Issuer
        {
            get
            {
                XmlNode issuerNode = this.NativeNode.SelectSingleNode( "//BODY/ISSUER" );
                if( issuerNode != null )
                {
                    return new XrMLIssuer( issuerNode );
                }
                return null;
            }
        }

        public XrMLDistributionPointCollection DistributionPoints
        {
            get
            {
                // SelectNodes yields an empty list when nothing matches, so this returns an empty
                // collection rather than null in that case.
                XmlNodeList distributionNodes = this.NativeNode.SelectNodes( "//BODY/DISTRIBUTIONPOINT" );
                if( distributionNodes != null )
                {
                    return new XrMLDistributionPointCollection( distributionNodes );
                }
                return null;
            }
        }

        public XrMLIssuedPrincipalCollection IssuedPrincipals
        {
            get
            {
                XmlNode issuedPrincipalsNode = this.NativeNode.SelectSingleNode( "//BODY/ISSUEDPRINCIPALS" );
                if( issuedPrincipalsNode != null )
                {
                    return new XrMLIssuedPrincipalCollection( issuedPrincipalsNode );
                }
                return null;
            }
        }

        public XrMLFederationPrincipalCollection FederationPrincipals
        {
            get
            {
                // The collection constructor makes no null check, so it is only reached with a
                // node found here.
                XmlNode federationPrincipalsNode = this.NativeNode.SelectSingleNode( "//BODY/FEDERATIONPRINCIPALS" );
                if( federationPrincipalsNode != null )
                {
                    return new XrMLFederationPrincipalCollection( federationPrincipalsNode );
                }
                return null;
            }
        }

        /// <summary>
        /// WORK holds METADATA and the RIGHTSGROUP whose RIGHTSLIST lists the granted rights.
        /// </summary>
        public XrMLWork Work
        {
            get
            {
                XmlNode workNode = this.NativeNode.SelectSingleNode( "//BODY/WORK" );
                if( workNode != null )
                {
                    return new XrMLWork( workNode );
                }
                return null;
            }
        }
    }

    public class XrMLValidityTime
    {
        public XrMLValidityTime( XmlNode node )
        {
            // Clone is a deep copy, the same as CloneNode(true); a null node throws
            // NullReferenceException because no check is made.
            _node = node.Clone();
        }

        public DateTime? From
        {
            get
            {
                // FROM and UNTIL are direct children of this node, and their text goes through the
                // same T-to-space replacement and culture-dependent parse as Issued.
                XmlNode fromNode = _node.SelectSingleNode( "FROM" );
                if( fromNode != null )
                {
                    string date = fromNode.InnerText.Replace( "T", " " );
                    return DateTime.Parse( date );
                }
                return null;
            }
        }

        public DateTime? Until
        {
            get
            {
                XmlNode untilNode = _node.SelectSingleNode( "UNTIL" );
                if( untilNode != null )
                {
                    string date = untilNode.InnerText.Replace( "T", " " );
                    return DateTime.Parse( date );
                }
                return null;
            }
        }

        /// <summary>
        /// Deep clone owned by this wrapper; From and Until query it on each access.
        /// </summary>
        private XmlNode _node;
    }

    public class XrMLNodeDescriptor
    {
        /// <summary>
        /// Wraps an OBJECT element; XrMLNode.Descriptor is the only member here that creates one.
        /// </summary>
        public XrMLNodeDescriptor( XmlNode node )
        {
            _node = node.CloneNode( true );
        }

        /// <summary>
        /// XrML.ContentType reads this through Descriptor.Descriptor.Type to classify LICENSE
        /// documents; it is null when the attribute is missing.
        /// </summary>
        public string Type
        {
            get
            {
                try
                {
                    return _node.Attributes[ "type" ].Value;
                }
                catch( Exception )
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Text of the first direct NAME child, or null when there is none.
        /// </summary>
        public string Name
        {
            get
            {
                XmlNode nameNode = _node.SelectSingleNode( "NAME" );
                if( nameNode != null )
                {
                    return nameNode.InnerText;
                }
                return null;
            }
        }

        public XrMLNodeDescriptorAddress Address
        {
            get
            {
                XmlNode addressNode = _node.SelectSingleNode( "ADDRESS" );
                if( addressNode != null )
                {
                    return new XrMLNodeDescriptorAddress( addressNode );
                }
                return null;
            }
        }

        public XrMLNodeDescriptorId Id
        {
            get
            {
                XmlNode idNode = _node.SelectSingleNode( "ID" );
                if( idNode != null )
                {
                    return new XrMLNodeDescriptorId( idNode );
                }
                return null;
            }
        }

        private XmlNode _node;
    }

    public class XrMLNodeDescriptorId
    {
        public XrMLNodeDescriptorId( XmlNode node )
        {
            _node = node.CloneNode( true );
        }

        public string Type
        {
            get
            {
                try
                {
                    return _node.Attributes[ "type" ].Value;
                }
                catch( Exception )
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Whole text content of the ID element, including the text of any nested elements.
        /// </summary>
        public string Value
        {
            get
            {
                return _node.InnerText;
            }
        }

        private XmlNode _node;
    }

    public class XrMLNodeDescriptorAddress
    {
        public XrMLNodeDescriptorAddress( XmlNode node )
        {
            _node = node.CloneNode( true );
        }

        public string Type
        {
            get
            {
                try
                {
                    return _node.Attributes[ "type" ].Value;
                }
                catch( Exception )
                {
                    return null;
                }
            }
        }

        public string Value
        {
            get
            {
                return _node.InnerText;
            }
        }

        private XmlNode _node;
    }

    /// <summary>
    /// Base for wrappers whose element may hold an OBJECT child; subclasses read the protected
    /// clone directly for their own child elements.
    /// </summary>
    public class XrMLNode
    {
        /// <summary>
        /// A null node throws ArgumentNullException here, so every subclass fails at construction
        /// rather than on its first property access.
        /// </summary>
        public XrMLNode( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }
            _node = node.CloneNode( true );
        }

        /// <summary>
        /// OBJECT is taken only as a direct child, and only the first one in document order.
        /// </summary>
        public XrMLNodeDescriptor Descriptor
        {
            get
            {
                XmlNode descriptorNode = _node.SelectSingleNode( "OBJECT" );
                if( descriptorNode != null )
                {
                    return new XrMLNodeDescriptor( descriptorNode );
                }
                return null;
            }
        }

        protected XmlNode _node = null;
    }

    // a collection of XrML certificates 
    // issued by the organization to the client for distribution at a later time
    public class XrMLDistributionPointCollection : List<XrMLDistributionPoint>
    {
        /// <summary>
        /// The XrMLNode constructor clones each XmlNode in the list separately; an empty list gives
        /// an empty collection.
        /// </summary>
        public XrMLDistributionPointCollection( XmlNodeList nodeList )
        {
            foreach( XmlNode node in nodeList )
            {
                Add( new XrMLDistributionPoint( node ) );
            }
        }
    }

    // a wrapper class to hold the information on the xrml certificate for later distribution
    public class XrMLDistributionPoint : XrMLNode
    {
        public XrMLDistributionPoint( XmlNode node )
            : base( node )
        {
        }
    }

    // server certificate issuer
    public class XrMLIssuer : XrMLNode
    {
        public XrMLIssuer( XmlNode node )
            : base( node )
        {
        }
    }

    // content descriptor
    public class XrMLDescriptor : XrMLNode
    {
        public XrMLDescriptor( XmlNode node )
            : base( node )
        {
        }
    }

    // a collection of principals
    public class XrMLIssuedPrincipalCollection : List<XrMLPrincipal>
    {
        /// <summary>
        /// Only direct PRINCIPAL children are taken, in document order; other children are ignored.
        /// </summary>
        public XrMLIssuedPrincipalCollection( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }
            // clone to prevent remote disposal
            _node = node.CloneNode( true );

            // create the collection
            XmlNodeList principalNodes = _node.SelectNodes( "PRINCIPAL" );
            if( principalNodes != null )
            {
                foreach( XmlNode principalNode in principalNodes )
                {
                    this.Add( new XrMLPrincipal( principalNode ) );
                }
            }
        }

        private XmlNode _node;
    }

    // a collection of principals allowed to federate (convey rights) for the license
    public class XrMLFederationPrincipalCollection : List<XrMLPrincipal>
    {
        /// <summary>
        /// Same collection logic as XrMLIssuedPrincipalCollection but without the null check, so a
        /// null node throws NullReferenceException from CloneNode.
        /// </summary>
        public XrMLFederationPrincipalCollection( XmlNode node )
        {
            // clone to prevent remote disposal
            _node = node.CloneNode( true );

            // create the collection
            XmlNodeList principalNodes = _node.SelectNodes( "PRINCIPAL" );
            if( principalNodes != null )
            {
                foreach( XmlNode principalNode in principalNodes )
                {
                    this.Add( new XrMLPrincipal( principalNode ) );
                }
            }
        }

        private XmlNode _node;
    }

    // represents a user object,
    // eg. DN,WWID, mail, etc.
    public class XrMLPrincipal : XrMLNode
    {
        public XrMLPrincipal( XmlNode node )
            : base( node )
        {
        }
    }

    // a collection of rights for an associated principal
    public class XrMLWork : XrMLNode
    {
        public XrMLWork( XmlNode node )
            : base( node )
        {
        }

        /// <summary>
        /// METADATA and RIGHTSGROUP are looked up as direct children of WORK.
        /// </summary>
        public XrMLWorkMetaData MetaData
        {
            get
            {
                XmlNode metaDataNode = _node.SelectSingleNode( "METADATA" );
                if( metaDataNode != null )
                {
                    return new XrMLWorkMetaData( metaDataNode );
                }
                return null;
            }
        }

        public XrMLRightsGroup Rights
        {
            get
            {
                XmlNode rightsNode = _node.SelectSingleNode( "RIGHTSGROUP" );
                if( rightsNode != null )
                {
                    return new XrMLRightsGroup( rightsNode );
                }
                return null;
            }
        }
    }

    public class XrMLWorkMetaData
    {
        public XrMLWorkMetaData( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }
            // clone to prevent remote disposal
            _node = node.CloneNode( true );
        }

        /// <summary>
        /// OWNER is wrapped as an XrMLNode, so its identity is read through the inherited
        /// Descriptor and its OBJECT child.
        /// </summary>
        public XrMLMetaDataOwner Owner
        {
            get
            {
                XmlNode ownerNode = _node.SelectSingleNode( "OWNER" );
                if( ownerNode != null )
                {
                    return new XrMLMetaDataOwner( ownerNode );
                }
                return null;
            }
        }

        private XmlNode _node = null;
    }

    public class XrMLMetaDataOwner : XrMLNode
    {
        public XrMLMetaDataOwner( XmlNode node )
            : base( node )
        {
        }
    }

    // a container holding a collection of principals and their associated rights for a specific license named level.
    public class XrMLRightsGroup
    {
        public XrMLRightsGroup( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }
            // clone to prevent remote disposal
            _node = node.CloneNode( true );
        }

        /// <summary>
        /// The name attribute of RIGHTSGROUP, or null when it is absent.
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    return _node.Attributes[ "name" ].Value;
                }
                catch( Exception )
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Direct RIGHTSLIST child; the collection built from it treats each of its element
        /// children as one right.
        /// </summary>
        public XrMLPrincipalRightCollection RightsList
        {
            get
            {
                XmlNode rightsListNode = _node.SelectSingleNode( "RIGHTSLIST" );
                if( rightsListNode != null )
                {
                    return new XrMLPrincipalRightCollection( rightsListNode );
                }
                return null;
            }
        }

        private XmlNode _node = null;
    }


    // eg. 
    //  <RIGHT name="extract"> 
    //    <CONDITIONLIST>...</CONDITIONLIST> 
    //  </RIGHT>
    public class XrMLPrincipalRight
    {
        public XrMLPrincipalRight( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }
            // clone to prevent remote disposal
            _node = node.CloneNode( true );
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here, so Name must match an EnterpriseRightsEnum member
        /// exactly; a numeric string parses to that number. Any failure, including a Name that
        /// throws or has no match, yields NONE instead of an exception.
        /// </summary>
        public EnterpriseRightsEnum Right
        {
            get
            {
                try
                {
                    return (EnterpriseRightsEnum) Enum.Parse( typeof( EnterpriseRightsEnum ), this.Name );
                }
                catch( Exception )
                {
                    return EnterpriseRightsEnum.NONE;
                }
            }
        }

        /// <summary>
        /// An element named RIGHT takes its name attribute, so a RIGHT whose name attribute is
        /// extract gives extract; any other element is named by its tag, so an element tagged EDIT
        /// gives EDIT. A RIGHT without a name attribute throws NullReferenceException here.
        /// </summary>
        public String Name
        {
            get
            {
                if( _node.Name == "RIGHT" )
                {
                    return _node.Attributes[ "name" ].Value;
                }
                else
                {
                    return _node.Name;
                }
            }
        }

        public XrMLRightConditionCollection Conditions
        {
            get
            {
                XmlNode conditionListNode = _node.SelectSingleNode( "CONDITIONLIST" );
                if( conditionListNode != null )
                {
                    return new XrMLRightConditionCollection( conditionListNode );
                }
                return null;
            }
        }

        private XmlNode _node = null;
    }

    public class XrMLRightCondition
    {
        /// <summary>
        /// Wraps one element child of a CONDITIONLIST; the element's tag becomes Name.
        /// </summary>
        public XrMLRightCondition( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }
            // clone to prevent remote disposal
            _node = node.CloneNode( true );
        }

        public String Name
        {
            get
            {
                return _node.Name;
            }
        }

        /// <summary>
        /// Built anew on each access from the PRINCIPAL children of this condition element.
        /// </summary>
        public XrMLConditionPrincipalCollection Principals
        {
            get
            {
                return new XrMLConditionPrincipalCollection( _node );
            }
        }

        private XmlNode _node = null;
    }

    public class XrMLConditionPrincipal : XrMLNode
    {
        public XrMLConditionPrincipal( XmlNode node )
            : base( node )
        {
        }

        /// <summary>
        /// The internal-id attribute, or null when it is absent.
        /// </summary>
        public string Id
        {
            get
            {
                try
                {
                    return _node.Attributes[ "internal-id" ].Value;
                }
                catch( Exception )
                {
                    return null;
                }
            }
        }
    }

    public class XrMLConditionPrincipalCollection : List<XrMLConditionPrincipal>
    {
        /// <summary>
        /// The given node itself is not cloned; XrMLConditionPrincipal clones each PRINCIPAL child.
        /// </summary>
        public XrMLConditionPrincipalCollection( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }
            // create the collection
            XmlNodeList principalNodes = node.SelectNodes( "PRINCIPAL" );
            if( principalNodes != null )
            {
                foreach( XmlNode principalNode in principalNodes )
                {
                    this.Add( new XrMLConditionPrincipal( principalNode ) );
                }
            }
        }
    }

    public class XrMLRightConditionCollection : List<XrMLRightCondition>
    {
        public XrMLRightConditionCollection( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }
            // create the collection
            XmlNodeList principalNodes = node.SelectNodes( "*" );
            if( principalNodes != null )
            {
                foreach( XmlNode principalNode in principalNodes )
                {
                    this.Add( new XrMLRightCondition( principalNode ) );
                }
            }
        }

       /// <summary>
       /// Adds a lookup by tag name beside the int indexer of List. It compares case-insensitively,
       /// returns the first match in document order, and returns null when none matches. Each
       /// lookup walks the whole list.
       /// </summary>
       public XrMLRightCondition this[ string name ]
       {
          get
          {
             foreach( XrMLRightCondition condition in this )
             {
                if( condition.Name.Equals( name, StringComparison.InvariantCultureIgnoreCase ) )
                {
                   return condition;
                }
             }

             return null;
          }
       }
    }

    // a collection of rights for a single principal
    public class XrMLPrincipalRightCollection : List<XrMLPrincipalRight>
    {
        /// <summary>
        /// A null node throws ArgumentNullException; the given node is not cloned here, because
        /// each child right clones its own element.
        /// </summary>
        public XrMLPrincipalRightCollection( XmlNode node )
        {
            if( node == null )
            {
                throw new ArgumentNullException();
            }

            // create the collection
            XmlNodeList rightNodes = node.SelectNodes( "*" );
            if( rightNodes != null )
            {
                foreach( XmlNode rightNode in rightNodes )
                {
                    this.Add( new XrMLPrincipalRight( rightNode ) );
                }
            }
        }

        /// <summary>
        /// ORs together the parsed value of every right, so the result is a flag combination. An
        /// empty list gives NONE, and a right whose name does not parse adds NONE.
        /// </summary>
        public EnterpriseRightsEnum Rights
        {
            get
            {
                EnterpriseRightsEnum rights = EnterpriseRightsEnum.NONE;
                foreach( XrMLPrincipalRight pr in this )
                {
                    rights |= pr.Right;
                }
                return rights;
            }
        }
    }
}
