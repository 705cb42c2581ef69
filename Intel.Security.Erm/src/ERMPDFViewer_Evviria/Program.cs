/*
 * Entry point of the PDF viewer. It reads the command line and then either shows a configuration
 * dialog and exits, or resolves a file path to open. For that path it decides whether an
 * unprotected PDF goes to a separately configured alternate viewer or opens in FormMain.
 * LaunchAlternate reads the stored viewer settings through a shared LaunchHelper and may ask the
 * user first. Startup failures are logged and shown in a message box, and the start and end of the
 * program are written to the performance log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Intel.Security.Erm.Client.ErmPDFViewer;
using Intel.Security.Erm.Client.ErmPDFViewer.Forms;
namespace ERMPDFViewer_Evviria
{
    static class Program
    {
        
        private static LaunchHelper mLaunchHelp = null;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                PerformanceLog.LogMessage("START PROGRAM");
                string InputArgs = null;

                #region Get CommandLine Argument
                // One argument is taken as a file path. Two or more are read as a switch plus a
                // value: args {"-c", "Alternative Viewer"} opens the configuration dialog. Any
                // multi-argument call returns after the switch, even an unknown one, so no viewer
                // starts.
                if (null != args && 1 <= args.Length)
                {
                    if (1 == args.Length)
                    {
                        InputArgs = args[0];
                    }
                    else if (2 <= args.Length)
                    {
                        switch (args[0])
                        {
                            case "-c":  // configuration
                                {
                                    ConfigAction configAction = new ConfigAction();
                                    configAction.ShowConfigurationDialog(args[1]);
                                }
                                break;
                        }
                        return;
                    }
                    
                }

                if (!String.IsNullOrEmpty(InputArgs))
                {
                    // A path that does not exist is dropped, so FormMain starts with no file and
                    // LaunchAlternate does nothing.
                    if (!File.Exists(InputArgs))
                    {
                        InputArgs = null;
                    }
                }
                #endregion


                #region Launch Application
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Alternative Viewer For unprotected PDFs.
                // Return true if alternative viewer takes care of the PDF.  
                if (!LaunchAlternate(InputArgs))
                {
                    PerformanceLog.LogMessage("Launch Main Form");
                    Application.Run(new FormMain(InputArgs, null));
                }
                else
                {
                    // The alternate viewer handled the file or the user cancelled, so no main form
                    // is run.
                    Application.Exit();
                }                
                #endregion
                              
            }
            catch (Exception ex)
            {
                string message = string.Format("Fatal Error on initialization: {0}\nConsult EventLog for details.\nApplication will now exit.", ex.Message);
                string fullMessage = string.Format("{0}\nStack Trace:\n{1}", message, ex.StackTrace);
                Constants.WriteException(fullMessage, ex);
                MessageBox.Show(message, "ERM PDF Viewer Fatal Error");
                Application.Exit();
            }
            finally
            {
                PerformanceLog.LogMessage("END PROGRAM");
            }
        }

        static LaunchHelper LaunchHelp
        {
            get
            {
                // Created on first use and reused by every later call in LaunchAlternate.
                if (null == mLaunchHelp)
                {
                    mLaunchHelp = new LaunchHelper();
                }
                return mLaunchHelp;
            }
        }

        /// <summary>
        /// Alternative Viewer For unprotected PDFs.
        /// </summary>
        static bool LaunchAlternate(string _InArgs)
        {
            // Returns true when Main should exit without opening FormMain, and false to open the
            // file in the built-in viewer.
            bool bTookCareAlt = false;
            if (!String.IsNullOrEmpty(_InArgs))
            {
                LaunchInfo altViewer = LaunchHelp.GetLaunchInfo();
                altViewer.InputFile = _InArgs;
                // Protected files always go to the built-in viewer. For unprotected files with a
                // non-empty AlternativePDFViewer path, a stored OpenWithProtectedViewer of "-1"
                // launches that viewer directly, an empty value asks the user, and any other value
                // leaves the file to FormMain.
                if (!LaunchHelp.IsFileProtected(_InArgs))
                {
                    // open with alternative viewer
                    if (altViewer.OpenWithProtectedViewer.Equals("-1")
                        && 0 < altViewer.AlternativePDFViewer.Length)
                    {
                        // take care alternative viewer
                        LaunchHelp.LaunchAlternative(_InArgs);
                        bTookCareAlt = true;
                    }

                    // may ask for alternate viewer
                    if (altViewer.OpenWithProtectedViewer.Equals("")
                        && 0 < altViewer.AlternativePDFViewer.Length)
                    {
                        AskUnprotected askForm = new AskUnprotected();
                        askForm.Launcher = altViewer;
                        DialogResult dr = askForm.ShowDialog();
                        // Yes launches the alternate viewer and Cancel ends without opening
                        // anything. Any other result, such as No, leaves the flag false so
                        // FormMain opens the file.
                        if (DialogResult.Yes == dr)
                        {
                            // take care alternative viewer
                            LaunchHelp.LaunchAlternative(_InArgs);
                            bTookCareAlt = true;
                        }
                        else if (DialogResult.Cancel == dr)
                        {
                            bTookCareAlt = true;
                        }
                    }
                }
            }
            return bTookCareAlt;
        }

    }
}
