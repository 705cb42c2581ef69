/*
 * Handles configuration requests for the alternate PDF viewer setting. An ID that matches the
 * form's CONFIG_ALT_VIEWER_ID, compared case-insensitively, either clears both stored viewer keys
 * or opens FormConfigAlternateViewer modelessly or modally; any other ID is ignored.
 */
using System;
using Intel.Security.Erm.Common.Client.UI.Forms.Configuration;
using Intel.Security.Erm.Client.ErmPDFViewer.Forms;
using Intel.Security.Erm.Common.Configuration;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    public class ConfigAction : IConfigurationAction
    {
        public ConfigAction()
        {
        }

        #region IConfigurationAction Members

        public void ResetConfigurationAll()
        {
            // Both keys are set to the empty string, so LaunchAlternate in Program finds no viewer
            // path and sends every file to the built-in viewer.
            AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.OpenWithProtectedViewer, "");
            AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer, "");
        }

        public void ResetConfiguration(string AppConfigID)
        {
            // A null AppConfigID throws here from the ToLower call, and an unmatched ID does
            // nothing.
            if (AppConfigID.ToLower().Equals(FormConfigAlternateViewer.CONFIG_ALT_VIEWER_ID.ToLower()))
            {
                this.ResetConfigurationAll();
            }
        }

        public void ShowConfiguration(string AppConfigID)
        {
            if (AppConfigID.ToLower().Equals(FormConfigAlternateViewer.CONFIG_ALT_VIEWER_ID.ToLower()))
            {
                FormConfigAlternateViewer formC = new FormConfigAlternateViewer();
                formC.Show();
            }
        }

        public void ShowConfigurationDialog(string AppConfigID)
        {
            if (AppConfigID.ToLower().Equals(FormConfigAlternateViewer.CONFIG_ALT_VIEWER_ID.ToLower()))
            {
                FormConfigAlternateViewer formC = new FormConfigAlternateViewer();
                // ShowDialog blocks until the form closes, so Program's -c path returns only after
                // the user is done.
                formC.ShowDialog();
            }
        }

        #endregion
    }
}
