using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using SpeechExecLogTool.Forms;
using SpeechExecLogTool.Resources;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's handlers.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Both module grids use these column keys.
        /// </summary>
        private const string LEVEL = "C_LogLevel";
        private const string PATH = "C_LogFilePath";

        /// <summary>
        /// The handler is called without showing the form, and the caller disposes it.
        /// </summary>
        private static FrmSpeechExecLogToolMain Load()
        {
            FrmSpeechExecLogToolMain form = new FrmSpeechExecLogToolMain();
            Env.Call(form, "FrmSpeechExecLogToolMain_Load", null, EventArgs.Empty);
            return form;
        }

        private static UltraGrid Grid(FrmSpeechExecLogToolMain form, string name)
        {
            return (UltraGrid)Env.Field(form, name);
        }

        /// <summary>
        /// A component row's children sit in its first child band.
        /// </summary>
        private static UltraGridRow Child(UltraGridRow row, int index)
        {
            return row.ChildBands[0].Rows[index];
        }

        /// <summary>
        /// Picks a level in a cell's list as the grid does: index set, CellListSelect, value written.
        /// </summary>
        private static void Pick(FrmSpeechExecLogToolMain form, UltraGrid grid, UltraGridRow row, string level)
        {
            UltraGridCell cell = row.Cells[LEVEL];
            ValueList list = cell.Column.ValueList;
            // The index is set before the event and the value after it, so at CellListSelect the
            // cell still holds its old level.
            list.SelectedItemIndex = Enumerable.Range(0, list.ItemCount).First(i => (string)list.GetValue(i) == level);
            Env.Call(form, "grid_CellListSelect", grid, new CellEventArgs(cell));
            cell.Value = level;
        }

        [Fact]
        public void LoadWithNothingInstalledWarnsAndSelectsDriverTab()
        {
            // Nothing is installed after this, so the combo has no application to list.
            Env.Uninstall();
            Ui.Clear();
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Load())
                {
                    UltraComboEditor apps = (UltraComboEditor)Env.Field(form, "cbInstalledApplications");
                    // Only a placeholder item is left, and it is selected.
                    Assert.Equal(SELogToolStrings.TEXT_NO_SPEECHEXEC_INSTALLATION_FOUND, Assert.Single(apps.Items).DataValue);
                    Assert.Equal(0, apps.SelectedIndex);
                    UltraTabControl tabs = (UltraTabControl)Env.Field(form, "ultraTabControl1");
                    Assert.Same(((UltraTabPageControl)Env.Field(form, "tabDriverComponents")).Tab, tabs.SelectedTab);
                }
            });
            // The missing-application warning appears exactly once.
            Assert.Equal(new[] { SELogToolStrings.MESSAGE_TEXT_NO_SE_APP_INSTALLED }, Ui.Messages);
        }

        [Fact]
        public void SelectingAnotherApplicationShowsItsComponentsAndPaths()
        {
            Env.Reset();
            Ui.Clear();
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Load())
                {
                    UltraGrid se = Grid(form, "griSEModules");
                    Assert.Equal("Info", se.Rows[0].Cells[LEVEL].Value);
                    ((UltraComboEditor)Env.Field(form, "cbInstalledApplications")).SelectedIndex = 1;
                    Assert.Equal("Debug", se.Rows[0].Cells[LEVEL].Value);
                    Assert.Equal("Fatal", Child(se.Rows[1], 1).Cells[LEVEL].Value);
                    // The text box keeps the variables unexpanded, and the label shows them
                    // resolved. For example, %EXEFILENAME% becomes SEETrans.
                    Assert.Equal(@"%SPEXECAPPDATA%\Logs\SEETrans\%EXEFILENAME%.log", ((Control)Env.Field(form, "txtBrowseSELogDir")).Text);
                    string appData = Path.Combine(Env.Install, "appdata", "Zentevik Speech", "SpeechExec");
                    Assert.Equal(appData + @"\Logs\SEETrans\SEETrans.log", ((Control)Env.Field(form, "lblResolvedPathValue")).Text);

                    // the layout stays: level list, hidden columns, a level picked on a parent goes to its children
                    Assert.Equal(4, se.DisplayLayout.Bands[1].Columns[LEVEL].ValueList.ItemCount);
                    // Hidden columns and the level list survive the reload.
                    Assert.True(se.DisplayLayout.Bands[1].Columns["C_Locked"].Hidden && se.DisplayLayout.Bands[1].Columns["C_ParentComponentName"].Hidden);
                    Env.Call(se, "PickListItem", se.Rows[1].Cells[LEVEL], "Error");
                    Assert.Equal(new object[] { "Error", "Error" }, se.Rows[1].ChildBands[0].Rows.Select(r => r.Cells[LEVEL].Value));
                }
            });
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void LogLevelsFollowBetweenParentAndChildrenInBothGrids()
        {
            Env.Reset();
            Ui.Clear();
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Load())
                {
                    // The levels differ between grids (Debug/Error against On/Off), but the
                    // parent/child rules must hold in both.
                    foreach (var g in new[] { new { Name = "griSEModules", A = "Debug", B = "Error" }, new { Name = "griDriverModules", A = "On", B = "Off" } })
                    {
                        UltraGrid grid = Grid(form, g.Name);
                        UltraGridRow parent = grid.Rows[0];
                        Pick(form, grid, parent, g.A);
                        // A level picked on the parent is copied to every child.
                        Assert.Equal(new object[] { g.A, g.A }, parent.ChildBands[0].Rows.Select(r => r.Cells[LEVEL].Value));
                        Pick(form, grid, Child(parent, 0), g.B);
                        // Once the children disagree, the parent shows the multiple-selections
                        // text instead of either level.
                        Assert.Equal(SELogToolStrings.TEXT_MULTIPLE_SELECTIONS, parent.Cells[LEVEL].Value);
                        Pick(form, grid, Child(parent, 1), g.B);
                        // Once the children agree again, the parent shows their common level.
                        Assert.Equal(g.B, parent.Cells[LEVEL].Value);
                    }
                }
            });
        }

        [Fact]
        public void DriverLogPathsFollowBetweenParentAndChildren()
        {
            Env.Reset();
            Ui.Clear();
            string typed = Path.Combine(Env.Root, "typed");
            string other = Path.Combine(Env.Root, "other");
            // Only typed exists at first; other is created later, before the browse on the parent.
            Directory.CreateDirectory(typed);
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Load())
                {
                    UltraGrid grid = Grid(form, "griDriverModules");
                    UltraGridRow parent = grid.Rows[0];
                    UltraGridCell usb = parent.ChildBands[0].Rows.First(r => (string)r.Cells["C_ComponentName"].Value == "UsbService").Cells[PATH];
                    UltraGridCell hid = parent.ChildBands[0].Rows.First(r => (string)r.Cells["C_ComponentName"].Value == "HidDriver").Cells[PATH];

                    // A folder typed with '\' gets <component>.log; UsbService stays in another folder.
                    hid.Value = typed + @"\";
                    // A trailing '\' marks a folder, so the component name plus ".log" is
                    // appended.
                    Assert.Equal(typed + @"\HidDriver.log", hid.Value);
                    // The children now sit in different folders, so the parent shows the
                    // multiple-paths text.
                    Assert.Equal(SELogToolStrings.TEXT_MULTIPLE_PATH_SELECTIONS, parent.Cells[PATH].Value);

                    // The browse button starts in the cell's (existing) folder, accepted as it is.
                    Ui.OnDialog = dialog =>
                    {
                        dialog.DialogResult = DialogResult.OK;
                        return true;
                    };
                    Env.Call(form, "griDriverModules_ClickCellButton", grid, new CellEventArgs(hid));
                    // The accepted browse result comes back as hiddriver.log, in lower case, not
                    // as the HidDriver.log that was typed.
                    Assert.Equal(Path.Combine(typed, "hiddriver.log"), hid.Value);

                    usb.Value = typed + @"\";
                    // With both children in one folder, the parent shows that folder alone, with
                    // no trailing '\'.
                    Assert.Equal(typed, parent.Cells[PATH].Value);

                    parent.Cells[PATH].Value = other;
                    // Moving the parent keeps each child's own file name, including hid's
                    // lower-case one. The folder need not exist yet.
                    Assert.Equal(Path.Combine(other, "UsbService.log"), usb.Value);
                    Assert.Equal(Path.Combine(other, "hiddriver.log"), hid.Value);
                    Assert.Equal(other, parent.Cells[PATH].Value);

                    // Browsing on the parent gives it the folder alone, and each child its own file name in it.
                    Directory.CreateDirectory(other);
                    Ui.OnDialog = dialog =>
                    {
                        dialog.DialogResult = DialogResult.OK;
                        return true;
                    };
                    Env.Call(form, "griDriverModules_ClickCellButton", grid, new CellEventArgs(parent.Cells[PATH]));
                    Assert.Equal(other, parent.Cells[PATH].Value);
                    Assert.Equal(Path.Combine(other, "UsbService.log"), usb.Value);
                }
            });
            // Assigning a folder that did not exist raised no message.
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void PathBrowserBuildsPathFromVariablesAndRefusesInvalidOne()
        {
            Env.Reset();
            Ui.Clear();
            string preview = null, clearedPreview = null;
            bool openAfterRefusal = false;
            Exception error = null;
            // The dialog is modal, so its steps are posted to run inside its message loop. An
            // exception there is kept in error because it would not reach the test otherwise.
            Ui.OnDialog = dialog =>
            {
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        Control path = (Control)Env.Field(dialog, "txtPath");
                        UltraGrid variables = (UltraGrid)Env.Field(dialog, "griVariables");
                        Func<string, UltraGridRow> row = id => variables.Rows.First(r => r.Cells["C_ID"].Text == id);

                        Env.Call(dialog, "linkClearPath_LinkClicked", null, null);
                        clearedPreview = ((Control)Env.Field(dialog, "txtResolvedPath")).Text;
                        // OK on an empty path is refused with the invalid-path message, and the
                        // dialog stays open.
                        Env.Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                        openAfterRefusal = dialog.Visible && dialog.DialogResult != DialogResult.OK;

                        // The cell button inserts the variable into the path, and the text typed
                        // next follows it.
                        Env.Call(dialog, "griVariables_ClickCellButton", variables, new CellEventArgs(row("%TEMP%").Cells["C_ID"]));
                        path.Text += @"\SE\";
                        variables.Selected.Rows.Add(row("%EXEFILENAME%"));
                        Env.Call(dialog, "griVariables_MouseDoubleClick", variables, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                        preview = ((Control)Env.Field(dialog, "txtResolvedPath")).Text;
                        Env.Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    // The dialog is cancelled if it is still open, so Ui.Run does not wait
                    // forever.
                    if (dialog.Visible)
                        dialog.DialogResult = DialogResult.Cancel;
                });
                return true;
            };
            string chosen = null;
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Load())
                {
                    Env.Call(form, "btnBrowseSELogDir_Click", null, EventArgs.Empty);
                    chosen = ((Control)Env.Field(form, "txtBrowseSELogDir")).Text;
                }
            });
            Assert.Null(error);
            Assert.Equal("", clearedPreview);
            Assert.True(openAfterRefusal);
            Assert.Equal(new[] { string.Format(SELogToolStrings.MESSAGE_TEXT_INVALID_PATH, "") }, Ui.Messages);
            // %TEMP% expands to Path.GetTempPath() with its trailing '/' trimmed, and
            // %EXEFILENAME% expands to SEDict.
            Assert.Equal(Path.GetTempPath().TrimEnd('/') + @"\SE\SEDict.log", preview);
            // The main form receives the unexpanded path.
            Assert.Equal(@"%TEMP%\SE\%EXEFILENAME%.log", chosen);
        }

        [Fact]
        public void ConfigurationInfoShowsTheSelectedApplicationsPaths()
        {
            Env.Reset();
            Ui.Clear();
            string config = Path.Combine(Env.Install, "SpeechExec", "Config");
            string[] texts = new string[2];
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Load())
                {
                    // The lambda captures i. That is safe because the dialog runs inside
                    // btnConfigInfo_Click, before i changes.
                    for (int i = 0; i < 2; i++)
                    {
                        ((UltraComboEditor)Env.Field(form, "cbInstalledApplications")).SelectedIndex = i;
                        Ui.OnDialog = dialog =>
                        {
                            texts[i] = dialog.Text + "|" + ((FrmConfigurationInfo)dialog).ConfigInfo;
                            dialog.Close();
                            return true;
                        };
                        Env.Call(form, "btnConfigInfo_Click", null, EventArgs.Empty);
                    }
                }
            });
            // For SEDict the system and user blocks are joined with "\r\n" and separated by a
            // blank line.
            Assert.Equal(SELogToolStrings.TEXT_CONFIG_INFO + "SEDict|"
                + SELogToolStrings.TEXT_SYSTEM_CONFIGURATION + "AllUsers\r\n"
                + SELogToolStrings.TEXT_SYSTEM_CONFIG_FILE + "\r\n" + Path.Combine(config, "SysDefault.xml") + "\r\n"
                + SELogToolStrings.TEXT_DICT_PROP_CONFIG_FILE + "\r\n" + Path.Combine(config, "SEDict.config.xml") + "\r\n\r\n"
                + SELogToolStrings.TEXT_USER_CONFIG + "User\r\n"
                + SELogToolStrings.TEXT_USER_CONFIG_FILE + "\r\n" + Path.Combine(Env.Install, "appdata", "Zentevik Speech", "SpeechExec", "SEDict.user.xml"), texts[0]);
            // SEETrans shows only its root folder line.
            Assert.Equal(SELogToolStrings.TEXT_CONFIG_INFO + "SEETrans|" + SELogToolStrings.TEXT_SEE_ROOT_FOLDER + Path.Combine(Env.Install, "SpeechExec") + "\r\n", texts[1]);
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void CloseButtonClosesTheShownForm()
        {
            Env.Reset();
            Ui.Clear();
            Ui.Run(() =>
            {
                // There is no using block here, because IsDisposed shows that Close on a shown
                // form disposes it.
                FrmSpeechExecLogToolMain form = new FrmSpeechExecLogToolMain();
                form.Show();
                Env.Call(form, "btnClose_Click", null, EventArgs.Empty);
                Assert.True(form.IsDisposed);
            });
            Assert.Empty(Ui.Messages);
        }
    }
}
