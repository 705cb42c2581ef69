namespace Intel.Security.Erm.Common.ContentProtection
{
    /// <summary>
    /// Specifies types of service locations.
    /// </summary>
    public enum IRMSERVICE_TYPE
    {
        /// <summary>
        /// The global activation web service (GAWS) is located at https://activation.sls.microsoft.com/.
        /// </summary>
        SERVICE_TYPE_ACTIVATION = 1,
        /// <summary>
        /// The server's certification service, which provides identity certificates.
        /// </summary>
        SERVICE_TYPE_CERTIFICATION = 2,
        /// <summary>
        /// The server's publishing service, which provides rights policy templates.
        /// </summary>
        SERVICE_TYPE_PUBLISHING = 4,
        /// <summary>
        /// The server's licensing, which provides use licensing.
        /// </summary>
        SERVICE_TYPE_CLIENTLICENSOR = 8,
        /// <summary>
        /// The server's distribution.
        /// </summary>
        SERVICE_TYPE_DISTRIBUTION = 16
    }
}
