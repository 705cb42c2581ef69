// Stand-in for the rights-management client's interop (ContentProtectionApiLib) and its server:
// the plain data types that the client hands across its interface.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ContentProtectionApiLib
{
    public enum SERVICE_TYPE
    {
        SERVICE_TYPE_ACTIVATION = 1,
        SERVICE_TYPE_CERTIFICATION = 2,
        SERVICE_TYPE_PUBLISHING = 4,
        SERVICE_TYPE_CLIENTLICENSOR = 8
    }

    public class InitParams
    {
        public string manifestFileName;
    }

    /// <summary>An account that the stand-in server has activated.</summary>
    public class ErmIdentity
    {
        public string EmailIdentity { get; set; }
        public string ServerName { get; set; }
        public string IdentityProviderType { get; set; }
        public string ServiceUri { get; set; }
        public string IntranetLicensingUri { get; set; }
        public string ExtranetLicensingUri { get; set; }
        public DateTime IssuedDateTime { get; set; }
        public DateTime ValidFromDateTime { get; set; }
        public DateTime ValidUntilDateTime { get; set; }
    }

    public class ErmIdentities : IEnumerable
    {
        private readonly List<ErmIdentity> _identities;

        public ErmIdentities(IEnumerable<ErmIdentity> identities)
        {
            _identities = new List<ErmIdentity>(identities);
        }

        public int Count
        {
            get { return _identities.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _identities.GetEnumerator();
        }
    }

    /// <summary>The use licenses of an unprotect, handed back as they came to re-protect the content.</summary>
    public class UseLicenses
    {
    }

    public interface IContentRight
    {
        DateTime DateFrom { get; set; }
        DateTime DateUntil { get; set; }
        string RightName { get; set; }
        /// <summary>1 when the right's end date has passed.</summary>
        int Expired { get; }
    }

    public class ContentRight : IContentRight
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
        public string RightName { get; set; }

        public int Expired
        {
            get { return PolicyTemplate.IsDateSet(DateUntil) && DateUntil < DateTime.Now ? 1 : 0; }
        }
    }

    public interface IContentRights : IEnumerable
    {
        ContentRight AddContentRight();
    }

    public class ContentRights : List<ContentRight>, IContentRights
    {
        public ContentRight AddContentRight()
        {
            ContentRight right = new ContentRight();
            Add(right);
            return right;
        }
    }

    public interface IPolicyTemplateUser
    {
        string UserId { get; set; }
        string UserIdType { get; set; }
        IContentRights ContentRights { get; }
    }

    public class PolicyTemplateUser : IPolicyTemplateUser
    {
        private readonly ContentRights _rights = new ContentRights();

        public string UserId { get; set; }
        public string UserIdType { get; set; }

        public IContentRights ContentRights
        {
            get { return _rights; }
        }

        internal ContentRights Rights
        {
            get { return _rights; }
        }
    }

    public interface IPolicyTemplateUsers : IEnumerable
    {
        PolicyTemplateUser AddPolicyTemplateUser();
    }

    public class PolicyTemplateUsers : List<PolicyTemplateUser>, IPolicyTemplateUsers
    {
        public PolicyTemplateUser AddPolicyTemplateUser()
        {
            PolicyTemplateUser user = new PolicyTemplateUser();
            Add(user);
            return user;
        }
    }

    public interface IPolicyInformation
    {
        string Name { get; set; }
        string Description { get; set; }
        string RightsRequestUrl { get; set; }
        int IsOfficialTemplate { get; set; }
        string[] GetApplicationSpecificDataNames();
        string GetApplicationSpecificData(string name);
    }

    public class PolicyInformation : IPolicyInformation
    {
        private readonly PolicyTemplate _policy;

        internal PolicyInformation(PolicyTemplate policy)
        {
            _policy = policy;
        }

        public string Name { get { return _policy.Name; } set { _policy.Name = value; } }
        public string Description { get { return _policy.Description; } set { _policy.Description = value; } }
        public string RightsRequestUrl { get { return _policy.RightsRequestUrl; } set { _policy.RightsRequestUrl = value; } }
        public int IsOfficialTemplate { get { return _policy.IsOfficial ? 1 : 0; } set { _policy.IsOfficial = value != 0; } }

        public string[] GetApplicationSpecificDataNames()
        {
            return new List<string>(_policy.ApplicationData.Keys).ToArray();
        }

        public string GetApplicationSpecificData(string name)
        {
            string value;
            return _policy.ApplicationData.TryGetValue(name, out value) ? value : null;
        }
    }
}
