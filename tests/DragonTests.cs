using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Microsoft.Win32;
using SpeechExecLogTool.DragonSettings.DragonOfflineBackup;
using SpeechExecLogTool.Forms;
using SpeechExecLogTool.Resources;
using SpeechExecLogTool.Wrapper;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Dragon offline-backup tab, its registry rules and `-dragonofflinebackup`;
    /// `-licres` and the hidden Licensing tab.
    /// </summary>
    public class DragonTests
    {
        /// <summary>
        /// One pass from the grid to the registry: tick a row, Apply, check the stored days, then
        /// let the command line overwrite one of them.
        /// </summary>
        [Fact]
        public void DragonTabSwitchesBackupOnAndApplies()
        {
            // The seeded registry gives SEDict 7 days; SETrans has no key, so its row starts
            // disabled.
            Env.Reset();
            Ui.Clear();
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = new FrmSpeechExecLogToolMain())
                {
                    form.Show();
                    object view = Env.Field(form, "dragonOfflineBackupSettingsView");
                    UltraGrid grid = (UltraGrid)Env.Field(view, "griDragonOfflineBackupSettings");
                    // There is one row per OfflineBackupAppType name, in enum order, so a new enum
                    // member becomes a new row.
                    Assert.Equal(Enum.GetNames(typeof(OfflineBackupAppType)), grid.Rows.Select(row => (string)row.Cells["AppType"].Value));
                    Assert.Equal(new object[] { true, 7 }, new[] { grid.Rows[0].Cells["BackupEnabled"].Value, grid.Rows[0].Cells["KeepBackupsForXDays"].Value });
                    UltraGridCell enabled = grid.Rows[1].Cells["BackupEnabled"], days = grid.Rows[1].Cells["KeepBackupsForXDays"];
                    // The days cell of a disabled row stays locked until its box is ticked.
                    Assert.Equal(Activation.Disabled, days.Activation);
                    enabled.Value = true;
                    // Writing the cell value here does not raise CellChange, so the handler is
                    // called by hand after the value is set.
                    Env.Call(view, "griDragonOfflineBackupSettings_CellChange", grid, new CellEventArgs(enabled));
                    // Ticking a row with 0 days gives it 1 day, since a stored 0 reads back as
                    // disabled.
                    Assert.Equal(1, days.Value);
                    Assert.Equal(Activation.AllowEdit, days.Activation);
                    Env.Call(form, "btnApplyBackupSettings_Click", null, EventArgs.Empty);
                }
            });
            // The success message appears once; Apply's effect is checked after the form is
            // closed.
            Assert.Equal(new[] { SELogToolStrings.MESSAGE_TEXT_SAVE_OFFLINE_BACKUP_SETTINGS_SUCCESS }, Ui.Messages);
            // SEDict keeps its 7 days and SETrans is written with 1.
            Assert.Equal(new object[] { 7, 1 }, new[] { Days("SEDict"), Days("SETrans") });

            // The switch takes an app type and a day count and writes them straight to the
            // registry.
            Main("-dragonofflinebackup", "SETrans", "5");
            Assert.Equal(5, Days("SETrans"));
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = new FrmSpeechExecLogToolMain())
                {
                    Env.Call(form, "FrmSpeechExecLogToolMain_Load", null, EventArgs.Empty);
                    UltraComboEditor apps = (UltraComboEditor)Env.Field(form, "cbInstalledApplications");
                    Assert.Equal(new object[] { "SEDict", "SEETrans" }, apps.Items.Select(item => item.DataValue));
                }
            });
        }

        /// <summary>
        /// A value present loads as enabled with those days. A missing key and a key without the
        /// value both load as disabled with 0.
        /// </summary>
        [Fact]
        public void LoadAndSaveFollowTheRegistryRules()
        {
            Env.Reset();
            // SEDict: 7 days; SETrans and SEEDict: no key; SEETrans: a key without the value
            Assert.Equal(new object[] { true, 7, false, 0, false, 0, false, 0 }, Loaded());

            // Saving 0 overwrites an existing value, creates no missing key and adds no missing
            // value.
            DSDragonOfflineBackupWrapper.SaveToRegistry("SEDict", 0);
            DSDragonOfflineBackupWrapper.SaveToRegistry("SEEDict", 0);
            DSDragonOfflineBackupWrapper.SaveToRegistry("SEETrans", 0);
            Assert.Equal(0, Days("SEDict"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik Speech\SpeechExec\SEEDict"));
            Assert.Null(Days("SEETrans"));
            // The 0 just stored for SEDict now loads as disabled.
            Assert.Equal(new object[] { false, 0 }, Loaded().Take(2));
        }

        [Fact]
        public void LicenceResetDeletesTrustedStorageFilesAndLicensingTabIsHidden()
        {
            Env.Reset();
            Ui.Clear();
            // The folder is removed afterwards only if this test created it.
            string flexNet = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FLEXnet");
            bool created = !Directory.Exists(flexNet);
            // Only the trusted-storage file may be deleted; the licence file beside it must
            // survive.
            string trusted = Path.Combine(flexNet, "t3Product_tsf.data"), other = Path.Combine(flexNet, "t3Product.lic");
            Directory.CreateDirectory(flexNet);
            File.WriteAllText(trusted, "trusted storage");
            File.WriteAllText(other, "licence");
            try
            {
                Main("-licres");
                Assert.False(File.Exists(trusted));
                Assert.True(File.Exists(other));
            }
            finally
            {
                File.Delete(trusted);
                File.Delete(other);
                if (created)
                    Directory.Delete(flexNet);
            }

            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = new FrmSpeechExecLogToolMain())
                {
                    Env.Call(form, "FrmSpeechExecLogToolMain_Load", null, EventArgs.Empty);
                    // Tab 2 is the Licensing tab, and a normal load leaves it hidden.
                    Assert.False(((UltraTabControl)Env.Field(form, "tabMain")).Tabs[2].Visible);
                }
            });
        }

        /// <summary>
        /// Main is a non-public static method, so it is found by reflection. args is wrapped in an
        /// object array so that Invoke passes it as one string[] argument and does not spread it.
        /// </summary>
        private static void Main(params string[] args)
        {
            typeof(FrmSpeechExecLogToolMain).Assembly.GetType("SpeechExecLogTool.SpeechExecLogTool")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        /// <summary>
        /// Returns null when the key or the value is missing, and otherwise the value as stored.
        /// </summary>
        private static object Days(string appType)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik Speech\SpeechExec\" + appType))
                return key?.GetValue("KeepPreviousRecognitionJobsForXDays");
        }

        /// <summary>
        /// Flattens the rows into pairs in table order, e.g. { true, 7, false, 0, ... }.
        /// </summary>
        private static object[] Loaded()
        {
            return DSDragonOfflineBackupWrapper.LoadDataSet().T.Rows.Cast<DSDRAGONOFFLINEBACKUP.TRow>()
                .SelectMany(row => new object[] { row.BackupEnabled, row.KeepBackupsForXDays }).ToArray();
        }
    }
}
