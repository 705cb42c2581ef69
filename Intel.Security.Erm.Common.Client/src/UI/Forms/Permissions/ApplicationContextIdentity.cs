using System;

namespace Intel.Security.Erm.Common.Client.UI.Forms.Permissions
{
    /// <summary>
    /// The user for whom, and the application in which, the permission dialogs run.
    /// </summary>
    public class ApplicationContextIdentity
    {
        /// <exception cref="ArgumentException">The user's identity is empty.</exception>
        public ApplicationContextIdentity(string userIdentity, string applicationName)
        {
            if (string.IsNullOrEmpty(userIdentity))
            {
                throw new ArgumentException("The identity of the user is not known.", "userIdentity");
            }
            UserIdentity = userIdentity;
            ApplicationName = applicationName;
        }

        public string UserIdentity { get; private set; }
        public string ApplicationName { get; private set; }
    }
}
