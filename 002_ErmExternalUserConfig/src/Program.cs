using System;
using Intel.Security.Erm.Common.Client.Audit;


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
            if (Intel.Security.Erm.Common.Client.Config.AdrmsConfig.OfficeInstalled)
            {
                // Only undefined settings are switched on; a value already set or explicitly
                // cleared is left as it is.
                if (Intel.Security.Erm.Common.Client.Config.AdrmsConfig.RightsManagement == Intel.Security.Erm.Common.Client.Config.PropertyState.Disabled)
                    Intel.Security.Erm.Common.Client.Config.AdrmsConfig.RightsManagement = Intel.Security.Erm.Common.Client.Config.PropertyState.Enabled;

                if (Intel.Security.Erm.Common.Client.Config.AdrmsConfig.AdminTemplatePath == Intel.Security.Erm.Common.Client.Config.PropertyState.Disabled)
                    Intel.Security.Erm.Common.Client.Config.AdrmsConfig.AdminTemplatePath = Intel.Security.Erm.Common.Client.Config.PropertyState.Enabled;

                // Passport certification is cleared only when set, leaving any other state
                // untouched.
                if (Intel.Security.Erm.Common.Client.Config.AdrmsConfig.PassportCertification == Intel.Security.Erm.Common.Client.Config.PropertyState.Enabled)
                    Intel.Security.Erm.Common.Client.Config.AdrmsConfig.PassportCertification = Intel.Security.Erm.Common.Client.Config.PropertyState.Disabled;
            }

            if (Intel.Security.Erm.Common.Client.Config.AdrmsConfig.TrustedSite == Intel.Security.Erm.Common.Client.Config.PropertyState.Disabled)
                Intel.Security.Erm.Common.Client.Config.AdrmsConfig.TrustedSite = Intel.Security.Erm.Common.Client.Config.PropertyState.Enabled;

            // Runs on every start, so it must tolerate an existing directory.
            Intel.Security.Erm.Common.Client.Config.AdrmsConfig.CreateRmsDrmDirectory();

            //Correction Repair - verify IconOverlay exists
            if (!Intel.Security.Erm.Common.Client.Config.AdrmsConfig.IconOverlayExists())
                Intel.Security.Erm.Common.Client.Config.AdrmsConfig.IconOverlay = Intel.Security.Erm.Common.Client.Config.PropertyState.Disabled;

            // Resetting to undefined when the overlay is missing returns it to the state other
            // setup treats as not yet configured.
            if (!Intel.Security.Erm.Common.Client.Config.AdrmsConfig.IconOverlayNetworkDrivesExists())
                Intel.Security.Erm.Common.Client.Config.AdrmsConfig.IconOverlayNetworkDrives = Intel.Security.Erm.Common.Client.Config.PropertyState.Disabled;
        }
    }
}
