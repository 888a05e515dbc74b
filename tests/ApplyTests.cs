using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using SpeechExecLogTool.DataHandling;
using SpeechExecLogTool.DataSets;
using SpeechExecLogTool.Forms;
using SpeechExecLogTool.Resources;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Apply (its prompts, path corrections and validations), Disable all and
    /// the hidden run write the log configuration, the registry and the driver INI files.
    /// </summary>
    public class ApplyTests
    {
        private const string APP_KEY = @"SOFTWARE\Zentevik Speech\SpeechExec\SEDict";

        [Fact]
        public void ApplyWritesChosenLevelsAndPaths()
        {
            Env.Reset();
            Ui.Clear();
            string hidLog = Path.Combine(Env.Root, "drvlogs", "hid.log");
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Shown())
                {
                    // Pick goes through the grid's list-select handler, the same way a user choice
                    // does.
                    Pick(form, Row(form, "griSEModules", "Workflow.Dictation"), "Debug");
                    UltraGridRow hid = Row(form, "griDriverModules", "HidDriver");
                    Pick(form, hid, "On");
                    hid.Cells["C_LogFilePath"].Value = hidLog;
                    ((CheckBox)Env.Field(form, "chkDiagnostics")).Checked = true;
                    ((UltraTextEditor)Env.Field(form, "txtBrowseSELogDir")).Text = @"%TEMP%\SEDict.log";
                    Env.Call(form, "btnApply_Click", Env.Field(form, "btnApply"), EventArgs.Empty);
                }
            });
            // The close-applications warning always comes first, and the success message only
            // after everything is written.
            Assert.Equal(new[] { SELogToolStrings.MESSAGE_WARNING_CLOSE_SE_APPLICATIONS, SELogToolStrings.MESSAGE_TEXT_LOG_CONFIGURATION_APPLIED }, Ui.Messages);
            DSLogTool config = Config();
            Assert.Equal("Debug", Level(config, "Workflow.Dictation"));
            // A row that was not picked keeps its level, so only the changed row differs in the
            // file.
            Assert.Equal("Info", Level(config, "Workflow.Transcription"));
            Assert.Equal(@"%TEMP%\SEDict.log", App("LogFilePath"));
            // Diagnostics is stored as the number 1, not as a string.
            Assert.Equal(1, App("Diagnostics"));
            Assert.Equal("On", DriverIniHelper.GetLogLevel(Ini("HidDriver")));
            Assert.Equal(hidLog, DriverIniHelper.GetLogFile(Ini("HidDriver")));
        }

        [Fact]
        public void ApplyStopsWhenPromptCancelledOrSEPathInvalid()
        {
            Env.Reset();
            Ui.Clear();
            // State() covers every output, so an unchanged snapshot proves nothing at all was
            // written.
            string before = State();
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Shown())
                {
                    Pick(form, Row(form, "griSEModules", "Workflow"), "Debug");
                    ((CheckBox)Env.Field(form, "chkDiagnostics")).Checked = true;
                    // Cancel answers the close-applications prompt and must stop the apply before
                    // any write.
                    Ui.Answers.Enqueue(DialogResult.Cancel);
                    Env.Call(form, "btnApply_Click", Env.Field(form, "btnApply"), EventArgs.Empty);
                    Assert.Equal(new[] { SELogToolStrings.MESSAGE_WARNING_CLOSE_SE_APPLICATIONS }, Ui.Messages);
                    Assert.Equal(before, State());

                    // The second run's messages are then compared on their own.
                    Ui.Messages.Clear();
                    ((UltraTextEditor)Env.Field(form, "txtBrowseSELogDir")).Text = @"Logs\SEDict.log";
                    Env.Call(form, "btnApply_Click", Env.Field(form, "btnApply"), EventArgs.Empty);
                }
            });
            // The SE log path is checked only after the prompt; a relative path is rejected there
            // and nothing is written.
            Assert.Equal(new[] { SELogToolStrings.MESSAGE_WARNING_CLOSE_SE_APPLICATIONS,
                string.Format(SELogToolStrings.MESSAGE_TEXT_INVALID_PATH, @"Logs\SEDict.log") }, Ui.Messages);
            Assert.Equal(before, State());
        }

        [Fact]
        public void ApplyCorrectsAndValidatesDriverPaths()
        {
            Env.Reset();
            Ui.Clear();
            string before = State();
            string folder = Path.Combine(Env.Root, "usblogs");
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Shown())
                {
                    // Column errors live on the data rows, so they are read from the bound data
                    // set rather than from the grid.
                    DSLogTool drivers = (DSLogTool)Env.Field(form, "m_dsDriverModules");
                    DSLogTool.T_SubComponentsRow usb = Sub(drivers, "UsbService"), hid = Sub(drivers, "HidDriver");
                    Row(form, "griDriverModules", "UsbService").Cells["C_LogFilePath"].Value = @"Logs\usb.log";
                    Env.Call(form, "btnApply_Click", Env.Field(form, "btnApply"), EventArgs.Empty);
                    // An invalid driver path stops the apply before the close-applications prompt
                    // is shown.
                    Assert.Equal(new[] { string.Format(SELogToolStrings.MESSAGE_TEXT_SOME_DRIVER_LOG_FILE_PATHS_INVALID, App("LogFilePath")) }, Ui.Messages);
                    // Only the row with the bad path gets a column error; the valid row's error
                    // text stays empty.
                    Assert.Equal(string.Format(SELogToolStrings.MESSAGE_TEXT_INVALID_PATH, @"Logs\usb.log"), usb.GetColumnError("C_LogFilePath"));
                    Assert.Equal("", hid.GetColumnError("C_LogFilePath"));
                    // The parent row is expanded so the erroneous child row can be seen.
                    Assert.True(Row(form, "griDriverModules", "UsbService").ParentRow.Expanded);
                    Assert.Equal(before, State());

                    Ui.Messages.Clear();
                    // A folder ending in a separator is accepted and completed with the
                    // sub-component name, as in folder\UsbService.log.
                    usb.C_LogFilePath = folder + "\\";
                    Env.Call(form, "btnApply_Click", Env.Field(form, "btnApply"), EventArgs.Empty);
                    Assert.Equal("", usb.GetColumnError("C_LogFilePath"));
                }
            });
            Assert.Equal(new[] { SELogToolStrings.MESSAGE_WARNING_CLOSE_SE_APPLICATIONS, SELogToolStrings.MESSAGE_TEXT_LOG_CONFIGURATION_APPLIED }, Ui.Messages);
            Assert.Equal(folder + @"\UsbService.log", DriverIniHelper.GetLogFile(Ini("UsbService")));
            // A driver the user did not touch keeps its level Off.
            Assert.Equal("Off", DriverIniHelper.GetLogLevel(Ini("HidDriver")));
        }

        [Fact]
        public void DisableAllSetsLowestLevelsAndAppliesWithoutSecondPrompt()
        {
            Env.Reset();
            Ui.Clear();
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Shown())
                {
                    ((CheckBox)Env.Field(form, "chkDiagnostics")).Checked = true;
                    Env.Call(form, "btnDisableAll_Click", Env.Field(form, "btnDisableAll"), EventArgs.Empty);
                }
            });
            // Disable all shows the warning once and then applies without asking a second time.
            Assert.Equal(new[] { SELogToolStrings.MESSAGE_WARNING_CLOSE_SE_APPLICATIONS, SELogToolStrings.MESSAGE_TEXT_LOG_CONFIGURATION_APPLIED }, Ui.Messages);
            DSLogTool config = Config();
            // Every component and sub-component gets Fatal, drivers get Off and diagnostics are
            // switched off.
            Assert.All(config.T_Components.Rows.Cast<DSLogTool.T_ComponentsRow>(), r => Assert.Equal("Fatal", r.C_LogLevel));
            Assert.All(config.T_SubComponents.Rows.Cast<DSLogTool.T_SubComponentsRow>(), r => Assert.Equal("Fatal", r.C_LogLevel));
            Assert.Equal("Off", DriverIniHelper.GetLogLevel(Ini("UsbService")));
            Assert.Equal("Off", DriverIniHelper.GetLogLevel(Ini("HidDriver")));
            Assert.Equal(0, App("Diagnostics"));

            // with nothing installed there is nothing to apply
            Env.Uninstall();
            Ui.Clear();
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = Shown())
                    Env.Call(form, "btnDisableAll_Click", Env.Field(form, "btnDisableAll"), EventArgs.Empty);
            });
            // Without an installed application the hint comes before the warning.
            Assert.Equal(new[] { SELogToolStrings.MESSAGE_TEXT_NO_SE_APP_INSTALLED, SELogToolStrings.MESSAGE_WARNING_CLOSE_SE_APPLICATIONS }, Ui.Messages);
        }

        [Fact]
        public void HiddenRunAppliesWithDiagnosticsOff()
        {
            Env.Reset();
            Ui.Clear();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(APP_KEY, true))
                key.SetValue("Diagnostics", 1, RegistryValueKind.DWord);
            MethodInfo main = typeof(global::SpeechExecLogTool.SpeechExecLogTool).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // Main returns 0 for "-hidden", and the run shows no message.
            Ui.Run(() => Assert.Equal(0, main.Invoke(null, new object[] { new[] { "-hidden" } })));
            // A hidden run resets Diagnostics from 1 to 0.
            Assert.Equal(0, App("Diagnostics"));
            Assert.Empty(Ui.Messages);
        }

        /// <summary>
        /// Shows a main form; showing it raises its Load handler.
        /// </summary>
        private static FrmSpeechExecLogToolMain Shown()
        {
            FrmSpeechExecLogToolMain form = new FrmSpeechExecLogToolMain();
            form.Show();
            return form;
        }

        /// <summary>
        /// Picks a level in the row's level cell as the grid does on screen.
        /// </summary>
        private static void Pick(FrmSpeechExecLogToolMain form, UltraGridRow row, string level)
        {
            UltraGridCell cell = row.Cells["C_LogLevel"];
            ValueList list = cell.Column.ValueList;
            // IndexOf yields -1 if the level is not in the list, which clears the selection.
            list.SelectedItemIndex = list.ValueListItems.Select(i => (string)i.DataValue).ToList().IndexOf(level);
            Env.Call(form, "grid_CellListSelect", null, new CellEventArgs(cell));
            // The value is stored after the handler runs, as on screen, so the handler sees the
            // list selection before the cell changes.
            cell.Value = level;
        }

        /// <summary>
        /// Finds a parent or child row of a grid by component name.
        /// </summary>
        private static UltraGridRow Row(FrmSpeechExecLogToolMain form, string grid, string name)
        {
            // Parents and their first child band are searched together, and Single throws if a
            // name is missing or appears twice.
            return ((UltraGrid)Env.Field(form, grid)).Rows
                .SelectMany(r => new[] { r }.Concat(r.ChildBands[0].Rows))
                .Single(r => (string)r.Cells["C_ComponentName"].Value == name);
        }

        private static DSLogTool.T_SubComponentsRow Sub(DSLogTool ds, string name)
        {
            return ds.T_SubComponents.Rows.Cast<DSLogTool.T_SubComponentsRow>().Single(r => r.C_ComponentName == name);
        }

        private static string Level(DSLogTool ds, string name)
        {
            return Sub(ds, name).C_LogLevel;
        }

        private static object App(string value)
        {
            // The key is opened read-only and must exist, otherwise GetValue is called on null.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(APP_KEY))
                return key.GetValue(value);
        }

        private static string Ini(string subComponent)
        {
            // The value named after a sub-component holds the path of its INI file.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik Speech\Drivers\DeviceDriver"))
                return (string)key.GetValue(subComponent);
        }

        /// <summary>
        /// Reads the application's log configuration file back.
        /// </summary>
        private static DSLogTool Config()
        {
            DSLogTool ds = new DSLogTool();
            ds.ReadXml((string)App("LogConfigFile"));
            return ds;
        }

        /// <summary>
        /// What Apply writes: the log configuration, the registry values and the INI files.
        /// </summary>
        private static string State()
        {
            // Registry values are appended by their text, and a missing value adds nothing.
            return File.ReadAllText((string)App("LogConfigFile")) + App("LogFilePath") + App("Diagnostics")
                + File.ReadAllText(Ini("UsbService")) + File.ReadAllText(Ini("HidDriver"));
        }
    }
}
