/*
 * Tests the viewer in three ways. It starts it as a separate mono process and scans its trace
 * output. It calls its private startup and form handlers through reflection in this process. It
 * runs it in a second application domain where the viewer executable is the entry assembly.
 * Windows are made with Viewer.Show and driven with Ui, whose Answering answers the modal windows
 * each step opens. Alternate viewer settings written through AltViewerLookupHelper are read by
 * later tests, so the tests that change them reset them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxEvvaVan;
using EvvaVan;
using Intel.Security.Erm.Client.ErmPDFViewer;
using Intel.Security.Erm.Client.ErmPDFViewer.Controls;
using Intel.Security.Erm.Client.ErmPDFViewer.Forms;
using Intel.Security.Erm.Common.ContentProtection;
using Xunit;

namespace Security.Tests
{
    /// <summary>The viewer on unprotected PDFs, from its start and through its window.</summary>
    public class ViewerTests
    {
        /// <summary>
        /// The executable is expected beside the test assembly.
        /// </summary>
        private static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ERMPDFViewer_Evviria.exe");
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test writes into its own
        /// folder.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder("viewer");

        /// <summary>Starts the viewer program with the trace on its output, until the trace shows the line or it ends.</summary>
        private static string Run(string arguments, string until)
        {
            // Quoting the path keeps spaces in it intact. The arguments are passed as given.
            var start = new ProcessStartInfo("mono", "\"" + Exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // Sends Trace output to the console, so the redirected output carries the trace lines
            // the tests look for.
            start.EnvironmentVariables["MONO_TRACE_LISTENER"] = "Console.Out";
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            var output = new System.Text.StringBuilder();
            using (var process = Process.Start(start))
            {
                // Output events arrive on another thread, so the builder is locked for every
                // append and read.
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.BeginOutputReadLine();
                // Polls every 100 ms up to 300 times, about 30 s. It stops early when the process
                // exits or the marker appears. A null marker waits for exit or the timeout.
                for (int i = 0; i < 300 && !process.HasExited; i++)
                {
                    lock (output) if (until != null && output.ToString().Contains(until)) break;
                    Thread.Sleep(100);
                }
                // A program still running once the marker is seen is killed. WaitForExit bounds
                // the final wait at 5 s.
                if (!process.HasExited) process.Kill();
                process.WaitForExit(5000);
            }
            // Read under the lock, since late output events may still be appending.
            lock (output) return output.ToString();
        }

        /// <summary>
        /// Tests pass "1", "-1" or "". With "1" the file opens in the main window, with "-1" it
        /// goes to the alternate viewer with no window, and with "" the user is asked.
        /// </summary>
        private static void SetAlternateViewer(string open, string viewer)
        {
            AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.OpenWithProtectedViewer, open);
            AltViewerLookupHelper.SetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer, viewer);
        }

        /// <summary>A program that records the arguments it was started with.</summary>
        private string RecordingViewer(out string record)
        {
            // The script writes all its arguments on one line, so tests look for the file path
            // with Contains.
            record = Path.Combine(_folder, "viewer-args.txt");
            string script = Path.Combine(_folder, "viewer.sh");
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > '" + record + "'\n");
            // The script needs the execute bit to be started directly. Waiting makes sure the bit
            // is set before use.
            Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            return script;
        }

        [Fact]
        public void ProgramStartsWithAndWithoutAFile()
        {
            SetAlternateViewer("1", "");
            string file = TestEnvironment.WritePdf(_folder, "start.pdf", 2);

            // Stops once reading begins rather than running for the full 30 s.
            string opened = Run("\"" + file + "\"", "Enter GetUnencryptedFileStream");
            Assert.Contains("START PROGRAM", opened);
            Assert.Contains("Displaying Main Form", opened);
            Assert.Contains("Unprotected File; Reading file into steam", opened);

            // A path to a file that is never written: the window still shows but no read is
            // attempted.
            string empty = Run("\"" + Path.Combine(_folder, "missing.pdf") + "\"", "Displaying Main Form");
            Assert.Contains("Displaying Main Form", empty);
            Assert.DoesNotContain("Reading file into steam", empty);
        }

        [Fact]
        public void UnprotectedFileIsHandedToTheAlternateViewerWithoutAWindow()
        {
            string record;
            SetAlternateViewer("-1", RecordingViewer(out record));
            try
            {
                string file = TestEnvironment.WritePdf(_folder, "elsewhere.pdf", 1);
                // Waits for the program to end on its own. Its trace must not show the main form
                // launching.
                string trace = Run("\"" + file + "\"", "END PROGRAM");
                Assert.Contains("END PROGRAM", trace);
                Assert.DoesNotContain("Launch Main Form", trace);
                // The script may finish after the viewer exits, so the test waits up to 5 s (50 ×
                // 100 ms) for its record.
                for (int i = 0; i < 50 && !File.Exists(record); i++) Thread.Sleep(100);
                Assert.Contains(file, File.ReadAllText(record));
            }
            finally
            {
                // Reset even on failure, so later tests do not inherit the recording viewer.
                SetAlternateViewer("", "");
            }
        }

        [Fact]
        public void AskUnprotectedDecidesWhereTheFileOpens()
        {
            string record;
            SetAlternateViewer("", RecordingViewer(out record));
            try
            {
                string file = TestEnvironment.WritePdf(_folder, "ask.pdf", 1);
                // A private static method of the program class, reached by reflection. Exceptions
                // thrown inside it arrive wrapped in TargetInvocationException.
                MethodInfo launchAlternate = typeof(FormMain).Assembly.GetType("ERMPDFViewer_Evviria.Program")
                    .GetMethod("LaunchAlternate", BindingFlags.Static | BindingFlags.NonPublic);

                bool tookCare = false;
                // Answering No shows the AskUnprotected window naming the file and returns false,
                // leaving the caller to open the file itself.
                var shown = Ui.Answering(DialogResult.No, () => tookCare = (bool)launchAlternate.Invoke(null, new object[] { file }));
                Assert.Contains(shown, s => s.StartsWith("AskUnprotected|") && s.Contains("ask.pdf"));
                Assert.False(tookCare);

                // Cancel counts as handled, returning true, but launches nothing.
                Ui.Answering(DialogResult.Cancel, () => tookCare = (bool)launchAlternate.Invoke(null, new object[] { file }));
                Assert.True(tookCare);
                // No record after both No and Cancel shows that neither started the alternate
                // viewer.
                Assert.False(File.Exists(record));

                // Yes starts the recording script and returns true.
                Ui.Answering(DialogResult.Yes, () => tookCare = (bool)launchAlternate.Invoke(null, new object[] { file }));
                Assert.True(tookCare);
                for (int i = 0; i < 50 && !File.Exists(record); i++) Thread.Sleep(100);
                Assert.Contains(file, File.ReadAllText(record));
            }
            finally
            {
                SetAlternateViewer("", "");
            }
        }

        [Fact]
        public void StartsEmptyAndOpensFromTheCommandLineAndFileOpen()
        {
            // With no file and no helper the window shows the bare product title, zero pages and a
            // disabled Print item.
            using (FormMain empty = Viewer.Show(null, null))
            {
                Assert.Equal(Viewer.Product, empty.Text);
                Assert.Equal(0, Viewer.Control(empty).PageCount);
                Assert.False(Viewer.Item<ToolStripMenuItem>(empty, "toolStripMenuItemPrint").Enabled);

                string other = TestEnvironment.WritePdf(_folder, "other.pdf", 4);
                // The Open handler shows the dialog, and ChoosingFile answers it with the path.
                // The title then gains " - other.pdf".
                Ui.ChoosingFile(Viewer.Item<OpenFileDialog>(empty, "openFileDialog1"), other, () => Ui.Call(empty, "toolStripMenuItemOpen_Click"));
                Assert.Equal(Viewer.Product + " - other.pdf", empty.Text);
                Assert.Equal(4, Viewer.Control(empty).PageCount);
            }

            // A file given to the constructor is opened when the window is shown.
            using (FormMain form = Viewer.Show(TestEnvironment.WritePdf(_folder, "report.pdf", 3), null))
            {
                Assert.Equal(Viewer.Product + " - report.pdf", form.Text);
                Assert.Equal(3, Viewer.Control(form).PageCount);
                Assert.True(Viewer.Item<ToolStripMenuItem>(form, "toolStripMenuItemPrint").Enabled);
                Assert.True(Viewer.Item<ToolStripMenuItem>(form, "toolStripMenuItemSaveAs").Enabled);
                Assert.True(Viewer.Item<ToolStripMenuItem>(form, "restrictPermissionToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void FileThatIsNotAPdfIsReported()
        {
            // The name ends in .pdf but the content is text, so opening fails.
            string text = Path.Combine(_folder, "notes.pdf");
            File.WriteAllText(text, "plain text, not a PDF");
            using (FormMain form = Viewer.Show(null, null))
            {
                // Call matches the one-parameter OpenFile. The failure is reported in a modal
                // window answered with OK, and the window stays empty.
                var shown = Ui.Answering(DialogResult.OK, () => Ui.Call(form, "OpenFile", text));
                Assert.Contains(shown, s => s.Contains("Unable to Open Unprotected File: notes.pdf"));
                Assert.Equal(0, Viewer.Control(form).PageCount);
                Assert.Equal(Viewer.Product, form.Text);
            }
        }

        [Fact]
        public void PagesZoomRotationLayoutBookmarksAndFindDriveTheControl()
        {
            using (FormMain form = Viewer.Show(TestEnvironment.WritePdf(_folder, "pages.pdf", 3), null))
            {
                AxEvviriaReaderSDK viewer = Viewer.Control(form);
                // Pages are counted from zero. With 3 pages: Last gives 2, Previous gives 1, and
                // two Next clicks give 2, so Next stops at the last page.
                Ui.Call(form, "toolStripMenuItemPageLast_Click");
                Assert.Equal(2, viewer.CurPage);
                Ui.Call(form, "toolStripMenuItemPagePrevious_Click");
                Assert.Equal(1, viewer.CurPage);
                Ui.Call(form, "toolStripMenuItemPageNext_Click");
                Ui.Call(form, "toolStripMenuItemPageNext_Click");
                Assert.Equal(2, viewer.CurPage);
                Ui.Call(form, "toolStripMenuItemPageFirst_Click");
                Assert.Equal(0, viewer.CurPage);

                // Each zoom handler sets a fixed ZoomLevel, while zoom in and zoom out only switch
                // the current tool.
                Ui.Call(form, "toolStripMenuItemZoomActualSize_Click");
                Assert.Equal(0, viewer.ZoomLevel);
                Ui.Call(form, "toolStripButtonZoomFitWidth_Click");
                Assert.Equal(2, viewer.ZoomLevel);
                Ui.Call(form, "toolStripMenuItemZoomFitPage_Click");
                Assert.Equal(1, viewer.ZoomLevel);
                Ui.Call(form, "toolStripMenuItemZoomIn_Click");
                Assert.Equal("ZoomIn Tool", viewer.CurrentTool);
                Ui.Call(form, "toolStripButtonZoomOut_Click");
                Assert.Equal("ZoomOut Tool", viewer.CurrentTool);

                // Rotate left from 0 gives 3. Then Rotate Right and Rotate Pages each add one: 3
                // wraps to 0, then 1.
                Ui.Call(form, "toolStripButtonRotateLeft_Click");
                Assert.Equal(3, viewer.Rotate);
                Ui.Call(form, "toolStripButtonRotateRight_Click");
                Ui.Call(form, "toolStripMenuItemRotatePages_Click");
                Assert.Equal(1, viewer.Rotate);

                Ui.Call(form, "toolStripMenuItemSinglePage_Click");
                Assert.Equal(BrowseMode.MODE_SINGLE, viewer.LayoutShowMode);
                Assert.Equal(1, viewer.FacingCount);
                Ui.Call(form, "toolStripMenuItemContinuesPage_Click");
                Assert.Equal(0x50, viewer.FacingCount);

                // Compared with the earlier state, so the test does not depend on whether
                // bookmarks start visible.
                bool shown = viewer.BookmarkShown;
                Ui.Call(form, "toolStripMenuItemBookmarks_Click");
                Assert.NotEqual(shown, viewer.BookmarkShown);

                Ui.Call(form, "toolStripMenuItemFind_Click");
                Assert.Equal("Find Text Tool", viewer.CurrentTool);
            }
        }

        [Fact]
        public void AnnotationToolChangesTheDocumentAndSaveWritesIt()
        {
            string file = TestEnvironment.WritePdf(_folder, "edit.pdf", 2);
            using (FormMain form = Viewer.Show(file, null))
            {
                AxEvviriaReaderSDK viewer = Viewer.Control(form);
                Ui.Call(form, "toolStripButtonToolSelectText_Click");
                Assert.Equal("Select Text Tool", viewer.CurrentTool);
                // A left click at (10, 10), delivered straight to the control, with the select
                // tool must not mark the document changed.
                Ui.Call(viewer, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Assert.False(Ui.Field<bool>(form, "m_DocChanged"));

                // The same click with the highlight tool marks it changed and enables Save.
                Ui.Call(form, "toolStripButtonHighlight_Click");
                Assert.Equal("Highlight Tool", viewer.CurrentTool);
                Ui.Call(viewer, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Assert.True(Ui.Field<bool>(form, "m_DocChanged"));
                Assert.True(Viewer.Item<ToolStripMenuItem>(form, "toolStripMenuItemSave").Enabled);

                // Overwriting the file first shows that Save writes the document held in memory.
                // The result must equal Pdf(2) byte for byte.
                File.WriteAllText(file, "overwritten");
                Ui.Call(form, "toolStripMenuItemSave_Click");
                Assert.Equal(TestEnvironment.Pdf(2), File.ReadAllBytes(file));

                string copy = Path.Combine(_folder, "copy.pdf");
                // Save As writes the same bytes to the path chosen in the dialog.
                Ui.ChoosingFile(Viewer.Item<SaveFileDialog>(form, "saveFileDialog"), copy, () => Ui.Call(form, "toolStripMenuItemSaveAs_Click"));
                Assert.Equal(TestEnvironment.Pdf(2), File.ReadAllBytes(copy));

                // Printing the unprotected file records one job with a null watermark.
                Ui.Call(form, "toolStripMenuItemPrint_Click");
                Assert.Single(viewer.PrintedWatermarks);
                Assert.Null(viewer.PrintedWatermarks[0]);
            }
        }

        [Fact]
        public void AlternateViewerSettingsAreSavedResetAndReachedFromTheMenu()
        {
            // Fills the settings panel and confirms with OK. With Yes chosen the stored setting is
            // "-1", even with Ask checked.
            using (var settings = new FormConfigAlternateViewer())
            {
                settings.Show();
                var panel = Ui.Field<Panel>(settings, "pnlAppConfig").Controls.OfType<ucAlternateViewer>().Single();
                Ui.Field<TextBox>(panel, "txtAlternateViewer").Text = "/usr/bin/other-viewer";
                Ui.Field<CheckBox>(panel, "ckAskUser").Checked = true;
                Ui.Call(panel, "rbYes_Click");
                Ui.Call(settings, "btnOK_Click");
            }
            Assert.Equal("-1", AltViewerLookupHelper.GetAppKeyValue(AltViewerLookupHelper.OpenWithProtectedViewer));
            Assert.Equal("/usr/bin/other-viewer", AltViewerLookupHelper.GetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer));

            // Reset clears only the alternative viewer path, as the assertion after it checks.
            using (var settings = new FormConfigAlternateViewer())
            {
                settings.Show();
                Ui.Call(settings, "btnReset_Click");
            }
            Assert.Equal("", AltViewerLookupHelper.GetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer));

            SetAlternateViewer("1", "/usr/bin/other-viewer");
            using (FormMain form = Viewer.Show(null, null))
            {
                // The Configure menu opens the settings window modally, and it is answered with
                // Cancel.
                var shown = Ui.Answering(DialogResult.Cancel, () => Ui.Call(form, "toolStripMenuConfigure_Click"));
                Assert.Contains(shown, s => s.StartsWith("FormConfigAlternateViewer|"));
                // Reset Launcher clears both settings.
                Ui.Call(form, "toolStripMenuItemResetLauncher_Click");
            }
            Assert.Equal("", AltViewerLookupHelper.GetAppKeyValue(AltViewerLookupHelper.OpenWithProtectedViewer));
            Assert.Equal("", AltViewerLookupHelper.GetAppKeyValue(AltViewerLookupHelper.AlternativePDFViewer));
        }

        [Fact]
        public void AboutShowsTheProductAndItsVersion()
        {
            using (FormMain form = Viewer.Show(null, null))
            {
                Label product = null;
                // Takes the About window's only label before closing it with OK.
                var shown = Ui.Answering(about =>
                {
                    product = about.Controls.OfType<Label>().Single();
                    about.DialogResult = DialogResult.OK;
                }, () => Viewer.Item<ToolStripMenuItem>(form, "aboutToolStripMenuItem1").PerformClick());
                Assert.Contains(shown, s => s.StartsWith("About|About " + Viewer.Product));
                // The product and version are separated by a newline, and the version needs at
                // least two dotted numbers, e.g. "Version 1.2.3".
                Assert.Matches(@"^ERM PDF Viewer\nVersion \d+(\.\d+)+$", product.Text);
            }
        }

        /// <summary>Runs in a domain whose entry assembly is the viewer, as when the program starts.</summary>
        private static void TrustProbe()
        {
            // Runs in the other domain through DoCallBack, so the file path and results cross
            // domains as strings in the domain data.
            string file = (string)AppDomain.CurrentDomain.GetData("file");
            try
            {
                // Records the exception type's name instead of letting it escape, so the test can
                // compare it.
                Intel.Security.Erm.AuthentiCode.AuthentiCode.CreateIrmSession();
                AppDomain.CurrentDomain.SetData("session", "created");
            }
            catch (Exception ex)
            {
                AppDomain.CurrentDomain.SetData("session", ex.GetType().Name);
            }
            // Then tries to read the plain file with a new helper and records success and the
            // error message.
            ErmOutput output = new ERMHelper().GetUnencryptedFileStream(file);
            AppDomain.CurrentDomain.SetData("open", output.Success + ": " + output.LastErr.Message);
        }

        [Fact]
        public void TrustCheckRefusesTheUnsignedViewer()
        {
            // Uses this domain's setup, so the new domain resolves the same assemblies.
            AppDomain domain = AppDomain.CreateDomain("viewer", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Two unknown arguments end the program before any window.
                domain.ExecuteAssembly(Exe, new[] { "-none", "-none" });
                domain.SetData("file", TestEnvironment.WritePdf(_folder, "protected.pdf", 1));
                domain.DoCallBack(TrustProbe);

                // The session must fail with TrustViolationException, and opening must report a
                // certificate failure.
                Assert.Equal(typeof(TrustViolationException).Name, domain.GetData("session"));
                Assert.StartsWith("False: The Authenticode Certificate for", (string)domain.GetData("open"));
            }
            finally
            {
                // Unloaded even when an assertion fails.
                AppDomain.Unload(domain);
            }
        }
    }
}
