using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using SpeechExecLogTool.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window loads the installed applications, their components and the drivers.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void LoadShowsInstalledApplicationsAndComponents()
        {
            Env.Reset();
            Ui.Clear();
            Ui.Run(() =>
            {
                using (FrmSpeechExecLogToolMain form = new FrmSpeechExecLogToolMain())
                {
                    // The load handler is invoked by name with a null sender, so the load logic
                    // runs without the form being shown.
                    Env.Call(form, "FrmSpeechExecLogToolMain_Load", null, System.EventArgs.Empty);
                    UltraComboEditor apps = (UltraComboEditor)Env.Field(form, "cbInstalledApplications");
                    Assert.Equal(2, apps.Items.Count);
                    Assert.Equal("SEDict", apps.SelectedItem.DataValue);
                    UltraGrid se = (UltraGrid)Env.Field(form, "griSEModules");
                    Assert.Equal(2, se.Rows.Count);
                    // The first top-level row must carry its components as two child rows.
                    Assert.Equal(2, se.Rows[0].ChildBands[0].Rows.Count);
                    UltraGrid drivers = (UltraGrid)Env.Field(form, "griDriverModules");
                    Assert.Single(drivers.Rows);
                }
            });
            // Checked after the form is disposed, so any message produced while loading fails the
            // test.
            Assert.Empty(Ui.Messages);
        }
    }
}
