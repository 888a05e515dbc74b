using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using SpeechExecLogTool.DataHandling;
using SpeechExecLogTool.Forms;
using SpeechExecLogTool.Forms.ProgressForms;
using SpeechExecLogTool.Resources;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Send log files (FrmSendLogs, the zip with FrmProgressWindow, FrmZipSender) and the
    /// rules of FrmSendLogs: toggles, Send button, Add Dragon files, Collect MSInfo.
    /// </summary>
    public class SendLogsTests
    {
        [Fact]
        public void SendZipsCheckedFilesThenMailsAndShowsThePackage()
        {
            Env.Reset();
            Ui.Clear();
            // The old log is deleted so the wait below sees only this test's Explorer call.
            File.Delete(Env.ExplorerLog);
            string zip = Path.Combine(Env.Root, "logs.zip");
            string[] listed = null, zipped = null;
            Exception error = null;
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain main = new FrmSpeechExecLogToolMain())
                {
                    Env.Call(main, "FrmSpeechExecLogToolMain_Load", null, EventArgs.Empty);
                    Ui.OnDialog = form =>
                    {
                        if (!(form is FrmSendLogs))
                            return false;
                        form.BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                UltraGrid grid = (UltraGrid)Env.Field(form, "griLogFiles");
                                listed = grid.Rows.Where(r => (bool)r.Cells["C_Checked"].Value).Select(r => Path.GetFileName((string)r.Cells["C_LogFilePath"].Value)).ToArray();
                                grid.Selected.Rows.Add(grid.Rows[0]);
                                // Space unticks the selected first row, so that file is left out
                                // of the zip.
                                Env.Call(form, "griLogFiles_KeyDown", grid, new KeyEventArgs(Keys.Space));
                                Assert.True((bool)Env.Call(form, "ZipLogFiles", zip));
                                using (ZipArchive archive = new ZipArchive(File.OpenRead(zip)))
                                    zipped = archive.Entries.Select(entry => entry.FullName).ToArray();

                                // Cancel pressed while the zip waits on a pipe: no package
                                string pipe = Path.Combine(Env.Root, "pipe.log"), cancelled = Path.Combine(Env.Root, "cancelled.zip");
                                // Reading a FIFO blocks until a writer opens it, which holds the
                                // zip mid-way while Cancel is pressed. mkfifo requires a Unix-like
                                // host.
                                System.Diagnostics.Process.Start("mkfifo", pipe).WaitForExit();
                                Env.Call(form, "AddOnlyNewFilesToDS", (object)new[] { new LogFileInfo(pipe, ""), new LogFileInfo(zip, "") });
                                Ui.OnDialog = progress =>
                                {
                                    if (!(progress is FrmProgressWindow))
                                        return false;
                                    ((Button)Env.Field(progress, "btnCancel")).PerformClick();
                                    ThreadPool.QueueUserWorkItem(state => File.WriteAllText(pipe, "pipe\n"));
                                    return true;
                                };
                                // A cancelled zip returns false and leaves no file.
                                Assert.False((bool)Env.Call(form, "ZipLogFiles", cancelled));
                                Assert.False(File.Exists(cancelled));
                            }
                            catch (Exception ex) { error = ex; }
                            finally { form.Close(); }
                        });
                        return true;
                    };
                    Env.Call(main, "btnSendLogFiles_Click", null, EventArgs.Empty);
                }
            });
            Assert.Null(error);
            Assert.Equal(new[] { "SEDict.log", "SEDict.log.1" }, listed.OrderBy(name => name));
            // The zip holds the remaining checked files in grid order, without the unticked first
            // one.
            Assert.Equal(listed.Skip(1), zipped);

            Ui.Run(() =>
            {
                using (FrmZipSender sender = new FrmZipSender())
                {
                    sender.ZipFileName = zip;
                    Env.Call(sender, "btnEmailPackage_Click", null, EventArgs.Empty);
                    // A mail for an existing file raises no message.
                    Assert.Empty(Ui.Messages);
                    Env.Call(sender, "btnOpenContainingFolder_Click", null, EventArgs.Empty);
                    sender.ZipFileName = zip + ".missing";
                    // A missing file gives the MAPI error text with 11 in place of {{ERRORCODE}}.
                    Env.Call(sender, "btnEmailPackage_Click", null, EventArgs.Empty);
                }
            });
            Assert.Contains(Directory.GetFiles(Env.Outbox), file => File.ReadAllText(file).Contains("Attachment: " + zip + "\n"));
            Assert.Equal(new[] { SELogToolStrings.ERROR_NEW_EMAIL_WITH_ZIP_CANNOT_BE_CREATED_MAPI_ERROR_OTHER.Replace("{{ERRORCODE}}", "11") }, Ui.Messages);
            // Explorer starts on its own, so its log is polled for up to 50 × 100 ms = 5 s.
            for (int i = 0; i < 50 && !File.Exists(Env.ExplorerLog); i++)
                Thread.Sleep(100);
            // Explorer receives "/select," plus the zip, so it opens with the file selected.
            Assert.Equal("/select," + zip, File.ReadAllText(Env.ExplorerLog).Trim());
        }

        [Fact]
        public void SpaceAndCheckColumnClickToggleSelectedRowsAndSendFollows()
        {
            Env.Reset();
            Ui.Clear();
            Ui.Run(() =>
            {
                using (FrmSendLogs form = NewForm())
                {
                    form.Show();
                    UltraGrid grid = (UltraGrid)Env.Field(form, "griLogFiles");
                    Control send = (Control)Env.Field(form, "btnSendLogFiles");
                    grid.Selected.Rows.Add(grid.Rows[0]);
                    // Clicking a cell outside the check column toggles nothing.
                    Click(form, grid.Rows[0].Cells["C_LogFilePath"]);
                    Assert.Equal(new[] { true, true }, Checks(grid));
                    // A check-column click on the only selected row toggles just that row.
                    Click(form, grid.Rows[0].Cells["C_Checked"]);
                    Assert.Equal(new[] { false, true }, Checks(grid));
                    Click(form, grid.Rows[0].Cells["C_Checked"]);
                    Assert.Equal(new[] { true, true }, Checks(grid));

                    grid.Selected.Rows.Add(grid.Rows[1]);
                    // Space toggles every selected row at once.
                    Env.Call(form, "griLogFiles_KeyDown", grid, new KeyEventArgs(Keys.Space));
                    Assert.Equal(new[] { false, false }, Checks(grid));
                    Env.Call(form, "griLogFiles_KeyDown", grid, new KeyEventArgs(Keys.Space));
                    Assert.Equal(new[] { true, true }, Checks(grid));
                    Assert.True(send.Enabled);
                    // With both rows selected, one check-column click toggles both. Send is
                    // disabled once none are ticked.
                    Click(form, grid.Rows[1].Cells["C_Checked"]);
                    Assert.Equal(new[] { false, false }, Checks(grid));
                    Assert.False(send.Enabled);
                }
            });
        }

        [Fact]
        public void AddsOnlyNewFilesAndCollectsMsInfo()
        {
            Env.Reset();
            Ui.Clear();
            string dragon = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Nuance", "NaturallySpeaking15");
            Directory.CreateDirectory(dragon);
            File.WriteAllText(Path.Combine(dragon, "Nsuser.ini"), "[User]\n");
            File.WriteAllText(Path.Combine(dragon, "x.log"), "log\n");
            const string msinfoKey = @"SOFTWARE\Microsoft\Shared Tools\Msinfo";
            Ui.Run(() =>
            {
                using (FrmSendLogs form = NewForm())
                {
                    form.Show();
                    UltraGrid grid = (UltraGrid)Env.Field(form, "griLogFiles");
                    Env.Call(form, "btnAddDragonLogFiles_Click", null, EventArgs.Empty);
                    // Two Dragon files are added to the two SEDict logs.
                    Assert.Equal(4, grid.Rows.Count);
                    // A second click finds nothing new and reports TEXT_NO in place of a count.
                    Env.Call(form, "btnAddDragonLogFiles_Click", null, EventArgs.Empty);
                    string known = (string)grid.Rows[0].Cells["C_LogFilePath"].Value;
                    // Paths are compared ignoring case, so only the ".new" path is added and
                    // returned.
                    Assert.Single((IEnumerable)Env.Call(form, "AddOnlyNewFilesToDS", (object)new[] { new LogFileInfo(known.ToUpperInvariant(), ""), new LogFileInfo(known + ".new", "") }));
                    Assert.Equal(5, grid.Rows.Count);

                    Env.Call(form, "btnCollectMsInfo_Click", null, EventArgs.Empty);
                    // The .nfo report is appended as row 5.
                    Assert.Equal(6, grid.Rows.Count);
                    string nfo = (string)grid.Rows[5].Cells["C_LogFilePath"].Value;
                    Assert.EndsWith(".nfo", nfo);
                    Assert.StartsWith("System summary", File.ReadAllText(nfo));
                    File.Delete(nfo);

                    string path;
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(msinfoKey, true))
                    {
                        path = (string)key.GetValue("Path");
                        // Removing Path makes the MSInfo lookup fail. The finally block puts it
                        // back for the machine and later tests.
                        key.DeleteValue("Path");
                    }
                    try
                    {
                        Env.Call(form, "btnCollectMsInfo_Click", null, EventArgs.Empty);
                    }
                    finally
                    {
                        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(msinfoKey, true))
                            key.SetValue("Path", path);
                    }
                    // A failed lookup adds no row.
                    Assert.Equal(6, grid.Rows.Count);
                }
            });
            Assert.Equal(new[]
            {
                string.Format(SELogToolStrings.MESSAGE_X_NEW_DRAGON_RELATED_FILE_ADDED, 2),
                string.Format(SELogToolStrings.MESSAGE_X_NEW_DRAGON_RELATED_FILE_ADDED, SELogToolStrings.TEXT_NO),
                string.Format(SELogToolStrings.MSINFO_EXECUTABLE_PATH_LOOKUP_ERROR, string.Format(SELogToolStrings.ERROR_REGISTRY_NOT_CONTAINS_MSINFO32_INSTALL_PATH_0, @"HKLM\" + msinfoKey)),
            }, Ui.Messages);
        }

        /// <summary>
        /// The form starts with SEDict's collected log files, two in the seeded setup.
        /// </summary>
        private static FrmSendLogs NewForm()
        {
            return new FrmSendLogs(LogComponentHelper.I.CollectLogFiles(LogComponentHelper.I.GetSEAppLogInfoForAppType(SEApplicationType.SEDict)));
        }

        /// <summary>
        /// The form must be shown so the cell has a UI element. The mouse-down lands at its centre
        /// so the handler hit-tests as for a real click.
        /// </summary>
        private static void Click(FrmSendLogs form, UltraGridCell cell)
        {
            Rectangle rect = cell.GetUIElement().Rect;
            Env.Call(form, "griLogFiles_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0));
        }

        private static bool[] Checks(UltraGrid grid)
        {
            return grid.Rows.Select(row => (bool)row.Cells["C_Checked"].Value).ToArray();
        }
    }
}
