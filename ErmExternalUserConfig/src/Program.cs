using System;
using Intel.Security.Erm.Common.Client.Config;


namespace ErmExternalUserConfig
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Utility.RegisterEventSource();

            // Any exception from configuration is logged rather than shown, so the process always
            // exits normally and a partial setup can remain.
            try
            {
                ConfigureClientUser();
            }
            catch (Exception ex)
            {
                Utility.WriteException(ex, false);
            }
        }

        public static void ConfigureClientUser()
        {

            // The office settings apply only when the suite is present; trusted site, directory
            // and overlays are handled regardless.
            if (AdrmsConfig.OfficeInstalled)
            {
                // Only disabled settings are switched on; a value already enabled or absent is
                // left as it is.
                if (AdrmsConfig.RightsManagement == PropertyState.Disabled)
                    AdrmsConfig.RightsManagement = PropertyState.Enabled;

                if (AdrmsConfig.AdminTemplatePath == PropertyState.Disabled)
                    AdrmsConfig.AdminTemplatePath = PropertyState.Enabled;

                // Passport certification is cleared only when set, leaving any other state
                // untouched.
                if (AdrmsConfig.PassportCertification == PropertyState.Enabled)
                    AdrmsConfig.PassportCertification = PropertyState.Disabled;
            }

            if (AdrmsConfig.TrustedSite == PropertyState.Disabled)
                AdrmsConfig.TrustedSite = PropertyState.Enabled;

            // Runs on every start, so it must tolerate an existing directory.
            AdrmsConfig.CreateRmsDrmDirectory();

            //Correction Repair - verify IconOverlay exists
            if (!AdrmsConfig.IconOverlayExists())
                AdrmsConfig.IconOverlay = PropertyState.Disabled;

            // Disabling the overlay when its value is missing returns it to the state other
            // setup treats as not yet configured.
            if (!AdrmsConfig.IconOverlayNetworkDrivesExists())
                AdrmsConfig.IconOverlayNetworkDrives = PropertyState.Disabled;
        }
    }
}
