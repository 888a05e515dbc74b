using System;
using System.Windows.Forms;
using SpeechExecLogTool.DragonSettings.DragonOfflineBackup;
using SpeechExecLogTool.Extensions;
using SpeechExecLogTool.Forms.TemplateForms;
using SpeechExecLogTool.Resources;

namespace SELogTool.DragonSettings.DragonOfflineBackup.Controls
{
    public partial class DragonOfflineBackupPerApplicationSettingsView : UserControl
    {
        /// <summary>
        /// Set by Initialize. FormatGrid and the handlers below dereference it, so Initialize must
        /// run first.
        /// </summary>
        private DSDRAGONOFFLINEBACKUP _dsDragonOfflineBackup;

        public DragonOfflineBackupPerApplicationSettingsView()
        {
            InitializeComponent();
        }

        // Provides data to the per-application DragonOfflineBackup settings view
        public void Initialize(DSDRAGONOFFLINEBACKUP dsDragonOfflineBackup)
        {
            _dsDragonOfflineBackup = dsDragonOfflineBackup;

            // Get the data to the grid
            griDragonOfflineBackupSettings.DataSource = _dsDragonOfflineBackup;
            // Edits reach the dataset only when the row changes or the grid loses focus, so the
            // bound table can lag behind what is on screen.
            griDragonOfflineBackupSettings.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnRowChangeOrLostFocus;

            // Runs after binding because the bands and columns exist only once DataSource is set.
            FormatGrid();

        }



        /// <summary>
        ///     Format grid appearance & behavior for the 
        ///     DragonOfflineBackup settings data
        /// </summary>
        private void FormatGrid()
        {
            //format grid colors
            TemplateFormWrapper.I.CopyGridTemplate(
            griDragonOfflineBackupSettings);

            var layout = griDragonOfflineBackupSettings?.DisplayLayout;
            if (layout == null)
                return;

            //format grid behavior
            layout.GroupByBox.Hidden = true;
            layout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

            var gridOverride = layout.Override;
            if (gridOverride != null)
            {
                gridOverride.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
                gridOverride.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
                gridOverride.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
                gridOverride.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
                gridOverride.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
                gridOverride.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            }

            //format layout bands
            var bands = layout.Bands;
            if (bands != null)
                foreach (var band in bands)
                {
                    if (band == null) continue;

                    if (band.ParentBand != null)
                        band.ColHeadersVisible = false;

                    if(band.Columns != null)
                        foreach (var col in band.Columns)
                        {
                            if (col == null) continue;

                            // Keys are trimmed and lower-cased on both sides, so case or padding
                            // in the column names does not stop a match.
                            var key = col.Key.Trim().ToLower();
                            if (key == _dsDragonOfflineBackup.T.AppTypeColumn.ColumnName.Trim().ToLower())
                            {
                                col.Header.Caption = SELogToolStrings.COL_APPTYPE;
                                col.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
                                col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                            }
                            else if (key == _dsDragonOfflineBackup.T.BackupEnabledColumn.ColumnName.Trim().ToLower())
                            {
                                col.Header.Caption = SELogToolStrings.COL_BACKUPENABLED;
                                col.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
                                col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                            }
                            else if (key == _dsDragonOfflineBackup.T.KeepBackupsForXDaysColumn.ColumnName.Trim().ToLower())
                            {
                                col.Header.Caption = SELogToolStrings.COL_BACKUPDAYS;
                                col.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
                                col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                                col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.IntegerNonNegativeWithSpin;
                                col.MaskInput = "nnn"; //three digits
                                // 0 to 999 matches the three-digit mask.
                                col.MinValue = 0;
                                col.MaxValue = 999;
                            }
                        }
                }

            // Runs after the columns are set up so each loaded row starts with its days cell
            // locked or unlocked to match. On rows with backup on and zero days, this writes 1
            // into the dataset at load.
            foreach (var row  in griDragonOfflineBackupSettings.Rows)
            {
                SetBackupDaysEnabled(row);
            }
        }

        private void griDragonOfflineBackupSettings_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Column.Key.Trim().ToLower() == _dsDragonOfflineBackup.T.BackupEnabledColumn.ColumnName.Trim().ToLower())
            {
                SetBackupDaysEnabled(e.Cell.Row);
            }
        }

        private void SetBackupDaysEnabled(Infragistics.Win.UltraWinGrid.UltraGridRow row)
        {
            bool backupEnabled = false;
            // Reads Text rather than Value because CellChange fires while the checkbox is still
            // being edited, before the new value reaches the cell. If the text does not parse as a
            // boolean, for example on an empty cell, the days cell is left exactly as it was.
            if (bool.TryParse(row.Cells[_dsDragonOfflineBackup.T.BackupEnabledColumn.ColumnName].Text, out backupEnabled))
            {
                Infragistics.Win.UltraWinGrid.UltraGridCell cell = row.Cells[_dsDragonOfflineBackup.T.KeepBackupsForXDaysColumn.ColumnName];
                if (backupEnabled)
                {
                    //Set to the default of 1 if not already non-zero
                    if(!cell.Value.IsNonZero())
                        cell.Value = 1;

                    cell.Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                }
                else
                {
                    // Disabling keeps the stored day count, so turning backup back on keeps any
                    // non-zero value.
                    cell.Activation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                }
            }

        }

    }
}
