using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SELogTool.DragonSettings.DragonOfflineBackup.Controls;
using SELogTool.DragonSettings.DragonOfflineBackup;
using SpeechExec.Core.UI.WinForms.Dialogs;
using SpeechExecLogTool.DataHandling;
using SpeechExecLogTool.DataSets;
using SpeechExecLogTool.Forms;
using SpeechExecLogTool.Forms.TemplateForms;
using SpeechExecLogTool.Resources;
using Infragistics.Win;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using System.Collections.Generic;
using SpeechExecLogTool.DragonSettings.DragonOfflineBackup;

namespace SpeechExecLogTool.Forms {
	
	
	/// <summary>
	/// Represents the main form of the SpeechExecLogTool.
	/// </summary>
	internal partial class FrmSpeechExecLogToolMain : System.Windows.Forms.Form {
		
		// Empty until an application is selected, so that it is also there with none installed.
		private DSLogTool m_dsSEModules = new DSLogTool();
		
		private DSLogTool m_dsDriverModules;

		private DSDRAGONOFFLINEBACKUP m_dsDragonOfflineBackup;
		
		/// <summary>
		/// Re-entrancy guard for the driver grid. It holds the cell whose Value is being set in
		/// code, so griDriverModules_AfterCellUpdate ignores that update. Without it, a parent path
		/// written from a child edit would push paths back into every child, and each child would
		/// rewrite the parent.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGridCell m_driverGridCellBeingUpdate;
		
		/// <summary>
		/// Constructor of the main form.
		/// </summary>
		internal FrmSpeechExecLogToolMain() {
			
			this.InitializeComponent();
			
			// The shield marks buttons whose action starts an elevated instance when the tool is
			// not running as admin.
			if (!Helper.IsAdmin()) {
				Helper.AddShieldToButton(this.btnApply);
				Helper.AddShieldToButton(this.btnDisableAll);
                Helper.AddShieldToButton(this.btnResetFlexnetLicenses);
				Helper.AddShieldToButton(this.btnApplyBackupSettings);
            }
		}
		
		/// <summary>
		/// Shows the main form, if its visible attribute is set to true. 
		/// Otherwise, the loading and applying behaviour is emulated 
		/// and the application quits immediately afterwards.
		/// </summary>
		/// <param name="bIsVisible">Specifies wether the main form is visible or not</param>
		internal void ActivateForm(Boolean bIsVisible) {
			
			if (bIsVisible) {
				Application.Run(this);
			}
			else {
				// simulate load and apply behaviour
				this.FrmSpeechExecLogToolMain_Load(null, EventArgs.Empty);
				// Apply is called with a null sender. btnApply_Click then skips the
				// close-applications prompt and forces diagnostics off. While hidden,
				// ShowMessageBox returns Cancel without showing anything.
				this.btnApply_Click(null, EventArgs.Empty);
				this.Close();
			}			
		}
		
		/// <summary>
		/// Formats the grid.
		/// </summary>
		/// <param name="grid">Grid that should be formatted</param>
		private void FormatGrid(Infragistics.Win.UltraWinGrid.UltraGrid grid) {
			
			if (grid == null)
				return;			
			
			// The template is copied first, so the settings below override it. CellsOnly also
			// overrides the RowsAndCells set in the designer for the driver grid.
			TemplateFormWrapper.I.CopyGridTemplate(grid);

			// support DataErrorInfo
			grid.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.CellsOnly;
			
			DSLogTool ds = grid.DataSource as DSLogTool;
			
			// A grid without a DSLogTool source, e.g. griSEModules when no application is
			// installed, gets only the template and the error setting.
			if (ds != null) {
				
				grid.DisplayLayout.GroupByBox.Hidden = true;
				
				if (grid == this.griSEModules) {
					grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
					
					if (grid.DisplayLayout.Bands != null) {
						foreach (UltraGridBand band in grid.DisplayLayout.Bands) {
							
							if (band != null) {
							
								// set the header of the child band row to invisible
								if (band.ParentBand != null) 
									band.ColHeadersVisible = false;
																	
								// format the grid columns	
								if (band.Columns != null) {
									foreach(UltraGridColumn col in band.Columns) {
										if (col != null) {
											
											// Column keys are compared trimmed and
											// case-insensitively against the typed data set's
											// column names.
											if (col.Key.Trim().ToLower() == ds.T_SubComponents.C_ParentComponentNameColumn.ColumnName.Trim().ToLower() || 
												col.Key.Trim().ToLower() == ds.T_Components.C_LogFilePathColumn.ColumnName.Trim().ToLower() || 
												col.Key.Trim().ToLower() == ds.T_SubComponents.C_LogFilePathColumn.ColumnName.Trim().ToLower() || 
												col.Key.Trim().ToLower() == ds.T_SubComponents.C_LockedColumn.ColumnName.Trim().ToLower()) {
												
												// hide the parent component name column in every band 
												// and the log file path column in the SE modules grid
												col.Hidden = true;
											}
											
											if (col.Key.Trim().ToLower() == ds.T_SubComponents.C_ComponentNameColumn.ColumnName.Trim().ToLower()) {

												col.Header.Caption = SELogToolStrings.COL_COMPONENT;
												col.CellClickAction = CellClickAction.RowSelect;
												col.CellActivation = Activation.NoEdit;
											}
											else if (col.Key.Trim().ToLower() == ds.T_SubComponents.C_LogLevelColumn.ColumnName.Trim().ToLower()) {
												
												col.Header.Caption = SELogToolStrings.COL_LOG_LEVEL;
												col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
												
												// The SE modules offer Fatal, Error, Info and Debug;
												// the driver modules below offer only Off and On.
												ValueList vl = new ValueList();
												vl.ValueListItems.AddRange( new ValueListItem[] {
													new ValueListItem(enLogLevel.Fatal.ToString()), 
													new ValueListItem(enLogLevel.Error.ToString()), 
													new ValueListItem(enLogLevel.Info.ToString()), 
													new ValueListItem(enLogLevel.Debug.ToString())													
												});
												
												col.ValueList = vl;
											}
										}
									}
								}
							}
						}
					}
				}
				else if (grid == this.griDriverModules) {
					grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
					
					if (grid.DisplayLayout.Bands != null) {
						Infragistics.Win.Appearance imageAppearance = null;

						foreach (UltraGridBand band in grid.DisplayLayout.Bands) {
							
							if (band != null) {
							
								// set the header of the child band row to invisible
								if (band.ParentBand != null) 
									band.ColHeadersVisible = false;
																	
								// format the grid columns	
								if (band.Columns != null) {
									foreach(UltraGridColumn col in band.Columns) {
										if (col != null) {
											
											if (col.Key.Trim().ToLower() == ds.T_SubComponents.C_ParentComponentNameColumn.ColumnName.Trim().ToLower() ||
												col.Key.Trim().ToLower() == ds.T_SubComponents.C_LockedColumn.ColumnName.Trim().ToLower()) {
												
												// hide the parent component name column and the locked column in every band
												col.Hidden = true;
											}
											else if (col.Key.Trim().ToLower() == ds.T_Components.C_ComponentNameColumn.ColumnName.Trim().ToLower() || 
											         col.Key.Trim().ToLower() == ds.T_SubComponents.C_ComponentNameColumn.ColumnName.Trim().ToLower()) {

												col.Header.Caption = SELogToolStrings.COL_COMPONENT;
												col.CellClickAction = CellClickAction.RowSelect;
												col.CellActivation = Activation.NoEdit;
												col.Width = 110;
											}
											else if (col.Key.Trim().ToLower() == ds.T_Components.C_LogLevelColumn.ColumnName.Trim().ToLower() || 
											         col.Key.Trim().ToLower() == ds.T_SubComponents.C_LogLevelColumn.ColumnName.Trim().ToLower()) {
												
												col.Header.Caption = SELogToolStrings.COL_LOG_LEVEL;
												col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
												
												ValueList vl = new ValueList();
												vl.ValueListItems.AddRange( new ValueListItem[] {
													new ValueListItem(enLogLevel.Off.ToString()), 
													new ValueListItem(enLogLevel.On.ToString())													
												});
												
												col.ValueList = vl;
												col.Width = 100;
											}
											else if (col.Key.Trim().ToLower() == ds.T_Components.C_LogFilePathColumn.ColumnName.Trim().ToLower() || 
											         col.Key.Trim().ToLower() == ds.T_SubComponents.C_LogFilePathColumn.ColumnName.Trim().ToLower()) {
												
												col.Header.Caption = SELogToolStrings.COL_LOG_FILE_PATH;
												// The path cell is editable as text and also has a
												// browse button that raises ClickCellButton.
												col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
												col.ButtonDisplayStyle = ButtonDisplayStyle.Always;
												col.CellClickAction = CellClickAction.Edit;
												col.CellActivation = Activation.AllowEdit;
												
												imageAppearance = new Infragistics.Win.Appearance();
												imageAppearance.Image = Properties.Resources.ButtonBrowse;
												imageAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
												col.CellButtonAppearance = imageAppearance;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Enables/Disables the buttons on the main form.
		/// </summary>
		/// <param name="isEnabled">Specifies wether buttons on the main form should be enabled or not</param>
		private void SetButtonsEnabledState(Boolean isEnabled) {
		
			// Apply disables these buttons while it runs, including while it waits for an elevated
			// instance, and its finally block enables them again.
			this.btnApply.Enabled = isEnabled;
			this.btnClose.Enabled = isEnabled;
			this.btnConfigInfo.Enabled = isEnabled;
			this.btnDisableAll.Enabled = isEnabled;
			this.btnSendLogFiles.Enabled = isEnabled;
			this.btnBrowseSELogDir.Enabled = isEnabled;
		}
		
		/// <summary>
		/// Deletes all the log files of the specified log component.
		/// </summary>
		/// <param name="seAppLogInfo">Log component for which the log files should be deleted</param>
		private void DeleteLogFiles(SEAppLogInfo seAppLogInfo) {
			
			StringCollection notDeletedFiles = new StringCollection();

            StringCollection logFilePaths = LogComponentHelper.I.CollectLogFiles(seAppLogInfo);

			if (logFilePaths != null) {
				foreach (String file in logFilePaths) {
					
					if (!String.IsNullOrEmpty(file)) {
						try {
							// A failed deletion is collected instead of rethrown, so the remaining
							// files are still tried.
							File.Delete(file);
						}
						catch {
							// All undeletable files are reported in one warning, one per line.
							notDeletedFiles.Add(file);
						}
					}
				}
			}
			
			if (notDeletedFiles.Count > 0) {
				
				String cannotBeDeletedFiles = "";
				foreach (String file in notDeletedFiles) {
					
					if (!String.IsNullOrEmpty(file)) {
						cannotBeDeletedFiles += file + "\r\n";
					}
				}
				
				ShowMessageBox(String.Format(SELogToolStrings.MESSAGE_TEXT_SOME_LOG_FILES_CANNOT_BE_DELETED, cannotBeDeletedFiles), SELogToolStrings.TEXT_WARNING, 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Shows a message box if the form is visible.
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="title">Title</param>
		/// <param name="buttons">Buttons to display</param>
		/// <param name="icon">Icon to display</param>
		/// <returns>DialogResult</returns>
		private DialogResult ShowMessageBox(String message, String title, MessageBoxButtons buttons, MessageBoxIcon icon) {

			// Hidden runs must never block on a dialog. Callers that compare the result with OK
			// therefore treat a hidden form as a declined prompt.
			if (this.Visible) {
				return MessageBox.Show(this, message, title, buttons, icon);
			}

			return DialogResult.Cancel;
		}
		
		/// <summary>
		/// Validates all current driver module log paths.
		/// </summary>
		/// <returns>True, if all current driver module log paths are valid, 
		/// false, otherwise</returns>
		private Boolean ValidateEnabledDriverLogPaths() {
			
			Boolean isValid = true;
			UltraGridRow parentRow = null;
			
			foreach (DSLogTool.T_SubComponentsRow subComponentRow in this.m_dsDriverModules.T_SubComponents.Rows) {
				
				if (subComponentRow != null) {
					
					if (LogComponentHelper.GetLogLevelFromString(subComponentRow.C_LogLevel, enLogLevel.Off) != enLogLevel.Off && 
					    !DriverIniHelper.IsValidDriverLogPath(subComponentRow.C_ComponentName, subComponentRow.C_LogFilePath)) {

						isValid = false;
						// The error text is shown in the cell because FormatGrid sets
						// SupportDataErrorInfo.
						subComponentRow.SetColumnError(this.m_dsDriverModules.T_SubComponents.C_LogFilePathColumn.ColumnName, String.Format(SELogToolStrings.MESSAGE_TEXT_INVALID_PATH, subComponentRow.C_LogFilePath));

						// expand the invalid driver component in the driver grid
						parentRow = this.GetGridRowForDSRow(subComponentRow, this.m_dsDriverModules);
						
						// The parent row is expanded so the flagged child is visible.
						if (parentRow != null && parentRow.ParentRow != null) 
							parentRow.ParentRow.Expanded = true;
					}
					else {
						// Clearing with "" removes an error left from an earlier Apply.
						subComponentRow.SetColumnError(this.m_dsDriverModules.T_SubComponents.C_LogFilePathColumn.ColumnName, "");
					}
				}
			}
			
			// Refresh makes newly set or cleared column errors show at once.
			griDriverModules.Refresh();
			return isValid;
		}
		
		/// <summary>
		/// Gets the grid row of the specified DataSet row.
		/// </summary>
		/// <param name="row">DataSet row</param>
		/// <param name="ds">DataSet from which the row is taken</param>
		/// <returns>Found UltraGridRow or null, if no row was found</returns>
		private UltraGridRow GetGridRowForDSRow(DataRow row, DSLogTool ds) {
			
			// Any data set other than m_dsSEModules is searched in the driver grid.
			if (row == null || ds == null)
				return null;
			
			/* Determine the grid from which the row should be found */
			UltraGrid grid = (ds == this.m_dsSEModules) ? this.griSEModules : this.griDriverModules;
			
			if (grid == null)
				return null;

			DSLogTool.T_ComponentsRow parentRow = row as DSLogTool.T_ComponentsRow;
			if (parentRow != null) {

				String currentCompName = "";
				foreach (UltraGridRow gridRow in grid.Rows) {

					if (gridRow != null) {
						// Rows are matched by trimmed, case-insensitive component name, and the
						// first match wins. Sub-components are searched only in each row's first
						// child band.
						currentCompName = gridRow.Cells[ds.T_Components.C_ComponentNameColumn.ColumnName].Value as String;
						currentCompName = (currentCompName == null) ? "" : currentCompName.Trim().ToLower();

						if (currentCompName == parentRow.C_ComponentName.Trim().ToLower())
							return gridRow;
					}
				}
			}
			else {
				DSLogTool.T_SubComponentsRow subRow = row as DSLogTool.T_SubComponentsRow;
				if (subRow != null) {

					String currentCompName = "";
					foreach (UltraGridRow gridRow in grid.Rows) {

						if (gridRow != null && gridRow.ChildBands != null && gridRow.ChildBands.Count > 0 && gridRow.ChildBands[0].Rows != null) {
						
							// iterate sub-level rows of the particular row
							foreach (UltraGridRow subgridRow in gridRow.ChildBands[0].Rows) {
								
								if (subgridRow != null) {
									currentCompName = subgridRow.Cells[ds.T_SubComponents.C_ComponentNameColumn.ColumnName].Value as String;
									currentCompName = (currentCompName == null) ? "" : currentCompName.Trim().ToLower();
									
									if (currentCompName == subRow.C_ComponentName.Trim().ToLower())
										return subgridRow;
								}
							}
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Updates the appropriate driver log components depending on which log component was changed.
		/// </summary>
		/// <param name="cell">UltraGridCell that was changed</param>
		private void DriverLogComponentPathChanged(UltraGridCell cell) {
						
			if (cell == null) 
				return;
			
			// The parent's folder or, for a child edit, the edited child's full path.
			String changedLogFilePath = (cell.Text == null) ? "" : cell.Text;
			
			// A parent row holds only a folder; each child holds folder plus file name. Example:
			// parent set to C:\Logs with a child at C:\Old\drv.log gives C:\Logs\drv.log.
			if (cell.Row.Band.ParentBand == null) {
				// log file path of a parent row has been changed
				// all of its child components' log file paths should be updated
				
				if (changedLogFilePath.Trim().ToLower() == SELogToolStrings.TEXT_MULTIPLE_PATH_SELECTIONS.Trim().ToLower())
				    return;
				
				if (cell.Row != null && cell.Row.ChildBands != null && cell.Row.ChildBands.Count > 0 && cell.Row.ChildBands[0] != null) {
					
					RowsCollection rows = cell.Row.ChildBands[0].Rows;
					if (rows != null) {
						
						String subCompLogFileName;
						foreach (UltraGridRow row in rows) {
							if (row != null) {
								
								UltraGridCell logFilePathCell = row.Cells[this.m_dsDriverModules.T_SubComponents.C_LogFilePathColumn.ColumnName];
								// Keeps each child's own file name. A child with no file name gets
								// <component>.log.
								subCompLogFileName = Helper.GetFileName(logFilePathCell.Value as String);
								
								if (String.IsNullOrEmpty(subCompLogFileName)) {
									subCompLogFileName = GetLogFileNameForDriverSubComponentRow(row);
								}

								// The guard wraps only the assignment, so only this programmatic
								// update is skipped by AfterCellUpdate.
								m_driverGridCellBeingUpdate = logFilePathCell;
								logFilePathCell.Value = Path.Combine(changedLogFilePath, subCompLogFileName);
								m_driverGridCellBeingUpdate = null;
							}
						}
					}
				}
			}
			else {
				// log file path of a child component has been changed
				
				UltraGridRow parentRow = cell.Row.ParentRow;
				
				if (parentRow != null) {
					
					// Every child, the edited one included, is compared by folder with the edited
					// path. Children in C:\A and C:\B set the parent to the multiple-paths text.
					// All in C:\A set it to C:\A.
					Boolean relativeDirectoryForChildCompsDiffers = false;
					
					if (parentRow.ChildBands != null && parentRow.ChildBands.Count > 0 && parentRow.ChildBands[0] != null) {
						
						RowsCollection rows = parentRow.ChildBands[0].Rows;
						if (rows != null) {
							
							String currentLogFilePath = "";
							foreach (UltraGridRow row in rows) {
								if (row != null) {
									
									UltraGridCell logFilePathCell = row.Cells[this.m_dsDriverModules.T_SubComponents.C_LogFilePathColumn.ColumnName];
									
									if (logFilePathCell != null) {
										currentLogFilePath = logFilePathCell.Value as String;
										if (!String.IsNullOrEmpty(currentLogFilePath)) {
											
											if (Helper.GetDirectoryName(currentLogFilePath).Trim().ToLower() != 
											    Helper.GetDirectoryName(changedLogFilePath).Trim().ToLower()) {
												
												relativeDirectoryForChildCompsDiffers = true;
											}
										}
									}
									
									if (relativeDirectoryForChildCompsDiffers)
										break;
								}								
							}
						}
					}

					// update the parent component log file path
					UltraGridCell parentLogFilePathCell =	parentRow.Cells[this.m_dsDriverModules.T_Components.C_LogFilePathColumn.ColumnName];
					
					m_driverGridCellBeingUpdate = parentLogFilePathCell;
					if (relativeDirectoryForChildCompsDiffers) {
						parentLogFilePathCell.Value = SELogToolStrings.TEXT_MULTIPLE_PATH_SELECTIONS;
					}
					else {
						parentLogFilePathCell.Value = Helper.GetDirectoryName(changedLogFilePath);
					}
					m_driverGridCellBeingUpdate = null;
				}
			}
		}
		
		/// <summary>
		/// Corrects the log file paths that end with "\" for the driver module grid rows.
		/// </summary>
		private void CorrectDriverLogFilePaths() {

			String currentLogFilePath = "";
			String currentLogFileName = "";
			for (Int32 i = 0; i < this.m_dsDriverModules.T_SubComponents.Rows.Count; i++) {

				DataRow row = this.m_dsDriverModules.T_SubComponents.Rows[i];
				if (row != null) {

					currentLogFilePath = row[this.m_dsDriverModules.T_SubComponents.C_LogFilePathColumn.ColumnName] as String;
					currentLogFilePath = (currentLogFilePath == null) ? "" : currentLogFilePath.Trim();

					if (currentLogFilePath.EndsWith("\\")) {
						
						// we have to add the automatically generated log file name
						currentLogFileName = row[this.m_dsDriverModules.T_SubComponents.C_ComponentNameColumn.ColumnName] as String;
						currentLogFileName = (currentLogFileName == null) ? "" : currentLogFileName;
						
						// Same rule as in AfterCellUpdate, applied to the data set before
						// validation. Example: "C:\Logs\" with component Drv becomes
						// "C:\Logs\Drv.log". Only sub-component rows are touched.
						currentLogFilePath += currentLogFileName + ".log";
						((DSLogTool.T_SubComponentsRow)row).C_LogFilePath = currentLogFilePath;
					}
				}
			}
		}

		/// <summary>
		/// Handles the main form's load event.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void FrmSpeechExecLogToolMain_Load(object sender, System.EventArgs e) {
			
			try {
				
				ApplicationInfo appInfo = null;

				foreach (SEApplicationType appType in Enum.GetValues(typeof(SEApplicationType))) {

					appInfo = SysInfo.I.GetSpeechExecApplication(appType);
					if (appInfo != null && appInfo.IsInstalled) {
						this.cbInstalledApplications.Items.Add(appType.ToString());
					}
				}
				
				if (this.cbInstalledApplications.Items.Count <= 0) {
					// Shown directly, not through ShowMessageBox, so it also appears when the form
					// is hidden.
					MessageBox.Show(this, SELogToolStrings.MESSAGE_TEXT_NO_SE_APP_INSTALLED, SELogToolStrings.TEXT_ERROR,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.cbInstalledApplications.Items.Add(SELogToolStrings.TEXT_NO_SPEECHEXEC_INSTALLATION_FOUND);
					// The placeholder item is not an application type. Handlers that read
					// SelectedApplicationType catch the failure and skip their work.
					this.cbInstalledApplications.SelectedIndex = 0;
					
					// disable the browse SpeechExec log files button and the SE log file combo box
					// since no application was found
					this.txtBrowseSELogDir.Enabled = false;
					this.btnBrowseSELogDir.Enabled = false;
					this.ultraTabControl1.SelectedTab = this.tabDriverComponents.Tab;
					this.btnConfigInfo.Enabled = false;
				}
				else {
					// Setting SelectedIndex raises SelectionChanged, which binds griSEModules.
					// That must happen before FormatGrid runs below, or the grid has no DSLogTool
					// source and no bands to format.
					this.cbInstalledApplications.SelectedIndex = 0;
				}
				
				// format the SpeechExec log component grid
				this.FormatGrid(this.griSEModules);
				
				// set the DataSource of the driver log component grid
				this.m_dsDriverModules = DSLogToolWrapper.LoadDataSet(LogComponentHelper.I.DriverLogComponents);
				// The driver grid is bound before FormatGrid for the same reason: FormatGrid only
				// formats grids whose DataSource is a DSLogTool.
				this.griDriverModules.DataSource = this.m_dsDriverModules;
				
				// format the driver log component grid
				this.FormatGrid(this.griDriverModules);

				// set the DataSource of the Dragon offline backup grid
				this.m_dsDragonOfflineBackup = DSDragonOfflineBackupWrapper.LoadDataSet();
				this.dragonOfflineBackupSettingsView.Initialize(this.m_dsDragonOfflineBackup);

				try
				{
					// Index 2 is the third tab added to tabMain in the designer, the licensing
					// page. A missing tab is ignored.
					this.tabMain.Tabs[2].Visible = false;
				}
				catch
				{
				}
			}
			catch (Exception ex) {
				throw ex;
			}
		}
		
		/// <summary>
		/// Get the current selected SpeechExec Application Type.
		/// </summary>
		internal SEApplicationType SelectedApplicationType {
			
			get {
				// Throws if nothing is selected. Callers wrap this in try/catch and use canProceed
				// to skip their work.
				return Helper.GetAppTypeFromString(this.cbInstalledApplications.SelectedItem.DataValue as String);
			}
		}
		
		/// <summary>
		/// Combobox selection changed event handler.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void cbInstalledApplications_SelectionChanged(object sender, System.EventArgs e) {
			
			SEApplicationType selAppType = SEApplicationType.SEDict;
			Boolean canProceed = true;
			
			try {
				selAppType = this.SelectedApplicationType;
			}
			catch {
				canProceed = false;
			}
			
			try {
				
				if (canProceed) {

					SEAppLogInfo appLogInfo = LogComponentHelper.I.GetSEAppLogInfoForAppType(selAppType);

					// set the data source of the SE modules grid
					this.m_dsSEModules = DSLogToolWrapper.LoadDataSet(appLogInfo);
					this.griSEModules.DataSource = this.m_dsSEModules;
					
					// disable locked component rows
					this.DisableLockedComponentRows();
					
					// set the log file path of the selected application
					this.txtBrowseSELogDir.Text = appLogInfo.LogFilePath;
				}
			}
			catch (Exception ex) {
				throw ex;
			}
		}
		
		/// <summary>
		/// Disables the locked component rows for the SE modules grid.
		/// </summary>
		private void DisableLockedComponentRows() {

			// Must run after the grid is bound, because GetGridRowForDSRow searches the grid's
			// rows, not the data set.
			DataRow[] foundRows = this.m_dsSEModules.T_SubComponents.Select();
			UltraGridRow currentRow;

			foreach (DSLogTool.T_SubComponentsRow row in foundRows) {
				
				if (row.C_Locked) {
					
					// find the corresponding grid row
					currentRow = this.GetGridRowForDSRow(row, this.m_dsSEModules);
					
					if (currentRow != null ) {
						// we found the associated grid row for the current subcomponent row 
						// and have to disable it so as to avoid user changes
						currentRow.Activation = Activation.Disabled;
						
						// The parent is disabled too. Otherwise a parent-level log level change
						// would be copied into the locked child by grid_CellListSelect.
						if (currentRow.ParentRow != null && currentRow.ParentRow.Activation != Activation.Disabled) {
							// disable the parent row of the current grid row
							currentRow.ParentRow.Activation = Activation.Disabled;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Handles the event that a value from a combobox in an UltraGrid's cell was selected.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void grid_CellListSelect(object sender, CellEventArgs e) {
			
			if (e == null)
				return;
			
			UltraGridCell cell = e.Cell;
			
			if (cell == null || cell.Column == null || cell.Column.ValueList == null) {
				return;
			}
			
			Int32 selectedItemIdx = cell.Column.ValueList.SelectedItemIndex;
			
			if (selectedItemIdx < 0 || selectedItemIdx >= cell.Column.ValueList.ItemCount) {
				return;
			}
			
			String selectedLogLevelString = cell.Column.ValueList.GetValue(selectedItemIdx) as String;
			
			if (String.IsNullOrEmpty(selectedLogLevelString)) {
				return;
			}
			
			// A text that does not parse falls back to Fatal.
			enLogLevel selectedLogLevel = LogComponentHelper.GetLogLevelFromString(selectedLogLevelString, enLogLevel.Fatal);
			
			// A parent change is copied to every child in the first child band.
			if (cell.Row.Band.ParentBand == null) {
				// log level of a parent row has been changed
				// all of its child components' log levels should be updated
				
				if (cell.Row != null && cell.Row.ChildBands != null && cell.Row.ChildBands.Count > 0 && cell.Row.ChildBands[0] != null) {
					
					RowsCollection rows = cell.Row.ChildBands[0].Rows;
					if (rows != null) {
						
						// This handler serves both grids. Column names come from m_dsSEModules,
						// but both grids are bound to DSLogTool, so the names are the same for the
						// driver grid.
						String subCompLogLevelColName = this.m_dsSEModules.T_SubComponents.C_LogLevelColumn.ColumnName.Trim().ToLower();
						
						foreach (UltraGridRow row in rows) {
							if (row != null) {
								foreach (UltraGridCell c in row.Cells) {
									if (c != null && c.Column != null && c.Column.Key.Trim().ToLower() == subCompLogLevelColName) {
										
										c.Value = selectedLogLevel.ToString();
										break;
									}
								}
							}
						}
					}
				}
			}
			else {
				// log level of a child component has been changed
				
				UltraGridRow parentRow = cell.Row.ParentRow;
				
				if (parentRow != null) {
					
					enLogLevel newLogLevel = selectedLogLevel;
					
					if (parentRow.ChildBands != null && parentRow.ChildBands.Count > 0 && parentRow.ChildBands[0] != null) {
						
						RowsCollection rows = parentRow.ChildBands[0].Rows;
						if (rows != null) {
							
							String subCompLogLevelColName = this.m_dsSEModules.T_SubComponents.C_LogLevelColumn.ColumnName.Trim().ToLower();
							String currentLogLevelString = "";
							
							Boolean newLogLevelIsMultiple = false;
							
							foreach (UltraGridRow row in rows) {
								if (row != null) {
									foreach (UltraGridCell c in row.Cells) {
										if (c != null && c.Column != null && c.Column.Key.Trim().ToLower() == subCompLogLevelColName) {
											
											// The edited cell still holds its old value during
											// CellListSelect, so it is skipped. Only the inner
											// cell loop ends here; the remaining siblings are
											// still compared.
											if (c == cell)
												// the log level of the current cell is updated anyway at the end of the sub-method
												break;
											
											currentLogLevelString = c.Value as String;
											
											// Empty sibling values are ignored. Example: siblings
											// Info and Info with Debug chosen makes the parent
											// show the multiple-selections text. If all siblings
											// are Debug, the parent shows Debug.
											if (!String.IsNullOrEmpty(currentLogLevelString) && 
											    currentLogLevelString.Trim().ToLower() != selectedLogLevel.ToString().Trim().ToLower()) {
												// log level for this sub-component differs from the one selected
												// for another sub-component
												
												newLogLevel = enLogLevel.Multiple;
												newLogLevelIsMultiple = true;
												break;
											}
										}
									}
									
									if (newLogLevelIsMultiple)
										break;
								}
							}
						}
					}
					
					// update the parent component log level
					String logLevelColName = this.m_dsSEModules.T_Components.C_LogLevelColumn.ColumnName.Trim().ToLower();
					foreach (UltraGridCell c in parentRow.Cells) {
						if (c != null && c.Column != null && c.Column.Key.Trim().ToLower() == logLevelColName) {
							
							// Enum Multiple is never stored as text; the parent shows the
							// localized multiple-selections string instead.
							c.Value = (newLogLevel == enLogLevel.Multiple) ? SELogToolStrings.TEXT_MULTIPLE_SELECTIONS : newLogLevel.ToString();
							return;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Handles the event that a grid cell's button was clicked.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void griDriverModules_ClickCellButton(object sender, CellEventArgs e) {
			
			if (e == null || e.Cell == null)
				return;
			
			UltraGridCell cell = e.Cell;
			
			String newLogFilePath = "";

			using (FolderSelectDialog FolderDlg = new FolderSelectDialog()) {
				FolderDlg.Title = SELogToolStrings.TEXT_SELECT_FOLDER_FOR_LOG_FILES;

				// The text is lowercased before splitting, so the folder and file name put back
				// into the cell are lowercase.
				String currentLogPath = cell.Text.Trim().ToLower();
				String currentLogFilePath = "";
				String logFileName = "";
				Int32 idx = currentLogPath.LastIndexOf("\\");
				
				// Only a child path with a backslash after the first character is split. Example:
				// c:\logs\drv.log gives folder c:\logs and file drv.log. Otherwise the whole text
				// is taken as the folder; a child then gets a default file name, a parent none.
				if (cell.Row.Band.ParentBand != null && idx > 0) {
					// we have a sub-level row
					logFileName = currentLogPath.Substring(idx + 1);
					currentLogFilePath = currentLogPath.Substring(0, idx);
				}
				else {
					currentLogFilePath = currentLogPath;
					// we have to obtain a default log file name
					if (cell.Row.Band.ParentBand != null)
						logFileName = GetLogFileNameForDriverSubComponentRow(e.Cell.Row);
				}
				
				Boolean logPathIsExisting = false;
				try {
					// DirectoryInfo throws on malformed paths. Such a path just leaves the
					// dialog's start folder unset.
					logPathIsExisting = (new System.IO.DirectoryInfo(currentLogFilePath)).Exists;
				}
				catch {}
				
				// set the path of the log component as a default for the dialog
				if (logPathIsExisting)
					FolderDlg.InitialDirectory = currentLogFilePath;

				// ShowDialog returns a nullable bool here; both false and null count as cancel and
				// leave the cell unchanged.
				if (FolderDlg.ShowDialog(this) != true) {
					
					return;
				}
				
				newLogFilePath = Path.Combine(FolderDlg.SelectedPath, logFileName);
			}
			// The guard field is not set, so AfterCellUpdate handles this like a typed edit and
			// updates the parent or the children.
			cell.Value = newLogFilePath;
		}

		/// <summary>
		/// Handles the event that a cell in the driver log components modules was updated.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void griDriverModules_AfterCellUpdate(object sender, CellEventArgs e) {
			
			// Only the log file path columns of either band are handled, and the cell currently
			// written by DriverLogComponentPathChanged is skipped.
			if (e == null || e.Cell == null || e.Cell == this.m_driverGridCellBeingUpdate || 
			    (e.Cell.Column.Key.Trim().ToLower() != this.m_dsDriverModules.T_Components.C_LogFilePathColumn.ColumnName.Trim().ToLower() && 
			     e.Cell.Column.Key.Trim().ToLower() != this.m_dsDriverModules.T_SubComponents.C_LogFilePathColumn.ColumnName.Trim().ToLower())) {
				return;
			}

			String newLogFilePath = e.Cell.Value as String;
			newLogFilePath = (newLogFilePath == null) ? "" : newLogFilePath.Trim();
			
			if (e.Cell.Row.Band.ParentBand != null && newLogFilePath.Trim().ToLower().EndsWith("\\")) {
				
				// if the user only types a folder name (and thereby appends "\" to a valid directory name),  
				// we must add the automatically generated log file name (<component>.log)
			    
			    String logFileName = GetLogFileNameForDriverSubComponentRow(e.Cell.Row);
                
			    // Example: a typed C:\Logs\ for sub-component Drv becomes C:\Logs\Drv.log. The new
			    // value no longer ends with "\", so this branch is not taken for it again.
			    newLogFilePath = Path.Combine(newLogFilePath, logFileName);
			    e.Cell.Value = newLogFilePath;
			}
			
			this.DriverLogComponentPathChanged(e.Cell);
		}
		
		/// <summary>
		/// Returns a log file name for a driver subcomponent row based on the subcomponent name.
		/// </summary>
		/// <param name="row">Current Row</param>
		/// <returns>Automatically generated log file name || If none can be found "logfile.log"</returns>
		private String GetLogFileNameForDriverSubComponentRow(UltraGridRow row) {
			
			String subCompName = row.Cells[this.m_dsDriverModules.T_SubComponents.C_ComponentNameColumn.ColumnName].Value as String;
			
			// Only a null name gets the "logfile" fallback; an empty name gives ".log".
			if (subCompName == null) {
				subCompName = "logfile";
			}
			
			return subCompName + ".log";
		}
		
		/// <summary>
		/// Handles the event that the user presses the "Browse SE log files" button.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void btnBrowseSELogDir_Click(object sender, System.EventArgs e) {
			
			SEApplicationType selAppType = SEApplicationType.SEDict;
			Boolean canProceed = true;

			try {
				selAppType = this.SelectedApplicationType;
			}
			catch {
				canProceed = false;
			}
			
			if (canProceed) {
			
				using (FrmPathBrowser FrmBrowser = new FrmPathBrowser(selAppType, this.txtBrowseSELogDir.Text)) {
					// set the icon of the path browser to that of the main form
					FrmBrowser.Icon = this.Icon;
					
					DialogResult result = FrmBrowser.ShowDialog(this);

					if (result != DialogResult.OK) {
						return;
					}
					
					try {
						this.txtBrowseSELogDir.Text = FrmBrowser.SelectedPath;
					}
					catch (Exception ex) {
						this.ShowMessageBox(ex.Message, SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}
			}
		}
		
		/// <summary>
		/// Handles the event that the SE log file path text changed.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void txtBrowseSELogDir_ValueChanged(object sender, System.EventArgs e) {
			
			this.lblResolvedPathValue.Text = Helper.ResolvePath(this.txtBrowseSELogDir.Text, this.SelectedApplicationType);
		}
		
		/// <summary>
		/// Handles the event that the user presses the "btnApply" button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void btnApply_Click(object sender, System.EventArgs e) {

            String sSEDataSet = null;
            String sDriverDataSet = null;
			
			try {
				
				this.Cursor = Cursors.WaitCursor;
				this.SetButtonsEnabledState(false);
				
				// correct wrongly entered log file paths of the driver modules
				this.CorrectDriverLogFilePaths();
				
				// validate the currently set driver log file paths
				if (!this.ValidateEnabledDriverLogPaths()) {
					
					this.ShowMessageBox(String.Format(SELogToolStrings.MESSAGE_TEXT_SOME_DRIVER_LOG_FILE_PATHS_INVALID, this.txtBrowseSELogDir.Text), 
					                    SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				
				// Warning to the user that SE applications must be closed for the settings to work
				if (sender != null && this.ShowMessageBox(SELogToolStrings.MESSAGE_WARNING_CLOSE_SE_APPLICATIONS, SELogToolStrings.TEXT_SPEECHEXEC_LOG_TOOL, 
				                                         MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) {
					// Reached when the user cancels or the form is hidden. A null sender (Disable
					// All, hidden run) never asks.
					return;
				}
				
				SEApplicationType selAppType = SEApplicationType.SEDict;
				Boolean canProceed = true;

				try {
					selAppType = this.SelectedApplicationType;
				}
				catch {
					canProceed = false;
				}
				
				if (canProceed) {

                    if (!Helper.IsValidPath(Helper.ResolvePath(this.txtBrowseSELogDir.Text, selAppType)))
                    {
                        ShowMessageBox(String.Format(SELogToolStrings.MESSAGE_TEXT_INVALID_PATH, this.txtBrowseSELogDir.Text),
                            SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    // prepare the data set files, which are passed the same way as on the command line
                    sSEDataSet = Path.GetTempFileName();
                    // Path.GetTempFileName already created an empty file, and WriteXml overwrites
                    // it. The finally block deletes both files, also after an early return or a
                    // declined elevation.
                    m_dsSEModules.WriteXml(sSEDataSet);
                    sDriverDataSet = Path.GetTempFileName();
                    m_dsDriverModules.WriteXml(sDriverDataSet);
                    
                    ReturnCode returnCode;

                    // Both branches get the same five inputs in the same order: application type,
                    // diagnostics flag, log folder, SE data set file and driver data set file. The
                    // non-admin branch quotes the last three as command-line arguments for the
                    // elevated instance.
                    if (Helper.IsAdmin())
                    {
                        // We're good to go: Same process, with different elevation parameters.
                        returnCode = SpeechExecLogTool.SetLogConfiguration(
                            selAppType, chkDiagnostics.Checked && sender != null, this.txtBrowseSELogDir.Text, sSEDataSet, sDriverDataSet);
                    }
                    else
                    {
                        //We fire off another instance of ourselves, with the same args as we would if running from command line.  This will have different elevation parameters.
                        string arguments = String.Format("{0} {1} \"{2}\" \"{3}\" \"{4}\"", selAppType, chkDiagnostics.Checked && sender != null, this.txtBrowseSELogDir.Text, sSEDataSet, sDriverDataSet);
                        try
                        {
                            returnCode = startNewLogToolProcessAsElevated(arguments);
                            // The settings were applied in another process, so the in-process
                            // SEAppLogInfo is set to the new folder here. This happens for any
                            // returned code.
                            SEAppLogInfo appLogInfo = LogComponentHelper.I.GetSEAppLogInfoForAppType(selAppType);
                            if (appLogInfo != null)
                                appLogInfo.LogFilePath = this.txtBrowseSELogDir.Text;
                        }
                        catch
                        {
                            ShowMessageBox(SELogToolStrings.MESSAGE_TEXT_ADMIN_RIGHTS_REQUIRED, SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }

                    // Only an exact match reaches a case. A code that combines CannotCopyLogFiles
                    // with another flag falls to default and is reported by the HasFlag check
                    // below.
                    switch (returnCode)
                    {   // Now act on the results, if any
                        case ReturnCode.Success:
                            ShowMessageBox(SELogToolStrings.MESSAGE_TEXT_LOG_CONFIGURATION_APPLIED, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;

                        case ReturnCode.InvalidLogFilePath:
                            ShowMessageBox(String.Format(SELogToolStrings.MESSAGE_TEXT_INVALID_PATH, this.txtBrowseSELogDir.Text),
                                SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            break;

                        case ReturnCode.LogFilePathTooLong:
                            ShowMessageBox(SELogToolStrings.MESSAGE_TEXT_PATH_TOO_LONG,
                                SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            break;

                        default:
                            break;
                    }

                    if (returnCode.HasFlag(ReturnCode.CannotCopyLogFiles))
                    {
                        ShowMessageBox(SELogToolStrings.MESSAGE_TEXT_XML_FILES_CANNOT_BE_COPIED, SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }



				}
			}
			finally {
                Helper.DeleteFileSafe(sSEDataSet);
                Helper.DeleteFileSafe(sDriverDataSet);
                this.Cursor = Cursors.Default;
				this.SetButtonsEnabledState(true);
			}
		}

        /// <summary>
        /// Our way of driving the process elevation and getting a returned exit code of what happened
        /// </summary>
        /// <param name="arguments">arguments to pass to this exe, in the same format as would be for command line</param>
        /// <returns>Returns the results from the instance we fire off</returns>
        private ReturnCode startNewLogToolProcessAsElevated(string arguments)
        {
            //See https://msdn.microsoft.com/en-us/library/system.diagnostics.processstartinfo(v=vs.110).aspx
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = System.Environment.CurrentDirectory;
            startInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
            startInfo.Arguments = arguments;
            // "runas" asks Windows for elevation. The verb takes effect only with UseShellExecute
            // = true. If the user declines the prompt, Process.Start throws, and every caller
            // catches this to show MESSAGE_TEXT_ADMIN_RIGHTS_REQUIRED.
            startInfo.Verb = "runas";
            using (Process launchedInstance = Process.Start(startInfo))
            {
                // Blocks the UI thread until the elevated instance exits, because its exit code is
                // the only result passed back.
                launchedInstance.WaitForExit();
                // The child's exit code is read as a ReturnCode, so the child must exit with
                // ReturnCode values.
                return (ReturnCode)launchedInstance.ExitCode;

            }
        }

        /// <summary>
        /// Handles the event that the user presses the "Disable all" button.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        private void btnDisableAll_Click(object sender, System.EventArgs e) {
			
			// ask the user if SpeechExec applications should be closed now
			if (this.ShowMessageBox(SELogToolStrings.MESSAGE_WARNING_CLOSE_SE_APPLICATIONS, SELogToolStrings.TEXT_SPEECHEXEC_LOG_TOOL, 
			                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) {
				return;
			}
			
			// Disable All sets SE modules to Fatal, the lowest level offered in their list.
			foreach (DSLogTool.T_ComponentsRow row in this.m_dsSEModules.T_Components.Rows) {
				if (row != null) {
					row.C_LogLevel = enLogLevel.Fatal.ToString();
				}
			}
			
			foreach (DSLogTool.T_SubComponentsRow row in this.m_dsSEModules.T_SubComponents.Rows) {
				if (row != null) {
					row.C_LogLevel = enLogLevel.Fatal.ToString();
				}
			}
			
			// Drivers use Off, the only "disabled" value in their list.
			foreach (DSLogTool.T_ComponentsRow row in this.m_dsDriverModules.T_Components.Rows) {
				if (row != null) {
					row.C_LogLevel = enLogLevel.Off.ToString();
				}
			}
			
			foreach (DSLogTool.T_SubComponentsRow row in this.m_dsDriverModules.T_SubComponents.Rows) {
				if (row != null) {
					row.C_LogLevel = enLogLevel.Off.ToString();
				}
			}
			
			// A null sender skips the second close-applications prompt and forces diagnostics off.
			// Path validation still runs and can stop the apply.
			this.btnApply_Click(null, EventArgs.Empty);
		}
		
		/// <summary>
		/// Handles the event that the user presses the "btnSendLogFiles" button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void btnSendLogFiles_Click(object sender, System.EventArgs e) {
			
			try {
								
				SEApplicationType selAppType = SEApplicationType.SEDict;
				Boolean canProceed = true;
	
				try {
					selAppType = this.SelectedApplicationType;
				}
				catch {
					canProceed = false;
				}
				
				SEAppLogInfo appLogInfo = null;

				if (canProceed) {
					appLogInfo = LogComponentHelper.I.GetSEAppLogInfoForAppType(selAppType);
				}
				
				using (FrmSendLogs FrmSend = new FrmSendLogs(LogComponentHelper.I.CollectLogFiles(appLogInfo))) {
					
					FrmSend.Icon = this.Icon;
					FrmSend.ShowDialog(this);
				}
			}
			catch (Exception ex) {
				this.ShowMessageBox(SELogToolStrings.MESSAGE_TEXT_ERROR_OCCURED + ex.Message, 
				                    SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally {
				
				this.Cursor = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Handles the event that the user presses the "btnConfigInfo" button
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void btnConfigInfo_Click(object sender, System.EventArgs e) {
		
			try {
                bool canProceed = true;
				SEApplicationType selAppType = SEApplicationType.SEDict;

				try {
					selAppType = this.SelectedApplicationType;
				}
				catch {
					canProceed = false;
				}

                if (canProceed) { 
                    ApplicationInfo appInfo = SysInfo.I.GetSpeechExecApplication(selAppType);

                    if (appInfo != null && appInfo.IsInstalled) {
					
					    using (FrmConfigurationInfo FrmConfigInfo = new FrmConfigurationInfo()) {
						
						    StringBuilder configPath = new StringBuilder();
						    // The SEE types show only their root folder; other types list the
						    // system and user configuration files.
						    if (appInfo.AppType == SEApplicationType.SEEDict || appInfo.AppType == SEApplicationType.SEETrans) {
						    	configPath.Append(SELogToolStrings.TEXT_SEE_ROOT_FOLDER + appInfo.SEERootDir + "\r\n");
						    }
						    else {
						    	configPath.Append(SELogToolStrings.TEXT_SYSTEM_CONFIGURATION + appInfo.ConfigPathType + "\r\n");
						    	configPath.Append(SELogToolStrings.TEXT_SYSTEM_CONFIG_FILE  + "\r\n" + appInfo.SysDefaultFile + "\r\n");
                                configPath.Append(SELogToolStrings.TEXT_DICT_PROP_CONFIG_FILE + "\r\n" + appInfo.DictConfigFile + "\r\n\r\n");					
						    	configPath.Append(SELogToolStrings.TEXT_USER_CONFIG + appInfo.UserCfgPathType + "\r\n");
						    	configPath.Append(SELogToolStrings.TEXT_USER_CONFIG_FILE + "\r\n" + appInfo.UserCfgFile);
						    }
						    
						    FrmConfigInfo.Text = SELogToolStrings.TEXT_CONFIG_INFO + appInfo.AppType.ToString();
						    FrmConfigInfo.ConfigInfo = configPath.ToString();
						    FrmConfigInfo.ShowDialog(this);
				   		}
			        }
                }
            }
			catch (Exception ex) {
				
				this.ShowMessageBox(SELogToolStrings.MESSAGE_TEXT_ERROR_OCCURED + ex.Message, 
				                    SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
		
        private void btnResetFlexnetLicenses_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != ShowMessageBox(SELogToolStrings.RESET_LICENSES_WARNING, SELogToolStrings.RESET_LICENSES_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
            {
                return;
            }

            try
            {
                // Only an admin runs the reset in-process. Otherwise an elevated instance runs it
                // with "-licres". A declined elevation ends in the catch below.
                if (Helper.IsAdmin())
                    SpeechExecLogTool.FlexTsr();
                else
                    Console.WriteLine(this.startNewLogToolProcessAsElevated("-licres"));
            }
            catch (Exception ex)
            {
                ShowMessageBox("License reset cannot be performed because the following error occured: " + Environment.NewLine + ex.Message, SELogToolStrings.TEXT_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Handles the event that the user presses the "btnClose" button.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        private void btnClose_Click(object sender, System.EventArgs e) {
         
        	this.Close();        	
        }

        /// <summary>
        /// Handles the event that the user presses the "Apply" button within the "Dragon profile configuration" tab.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Arguments</param>
        private void btnApplyBackupSettings_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Admins write each retention value directly. Otherwise all rows are gathered into
                // one command for a single elevated instance.
                bool useMachineCfg = Helper.IsAdmin();

                string wrapperCmd = "-dragonofflinebackup";

                foreach (object row in m_dsDragonOfflineBackup.T.Rows)
                {
                    DSDRAGONOFFLINEBACKUP.TRow settingsRow = row as DSDRAGONOFFLINEBACKUP.TRow;

                    Func<DSDRAGONOFFLINEBACKUP.TRow, int> getRetentionPeriod = delegate(DSDRAGONOFFLINEBACKUP.TRow _row)
                    {
                        int retentionPeriod = 0;
                        try
                        {
                            // Returns 0 when the row is null, backup is disabled, either field is
                            // DBNull, or reading throws.
                            if (_row != null && !_row.IsBackupEnabledNull() && !_row.IsKeepBackupsForXDaysNull() && _row.BackupEnabled)
                            {
                                retentionPeriod = _row.KeepBackupsForXDays;
                            }
                        }
                        catch 
                        {
                        }
                        return retentionPeriod;
                    };

                    if (settingsRow != null)
                    {
                        int retentionPeriod = getRetentionPeriod(settingsRow);

                        if (useMachineCfg)
                        {
                            DSDragonOfflineBackupWrapper.SaveToRegistry(settingsRow.AppType, retentionPeriod);
                        }
                        else
                        {
                            // Example: two rows give "-dragonofflinebackup <AppType> 30 <AppType>
                            // 0", one type/days pair per row.
                            wrapperCmd = wrapperCmd + " " + settingsRow.AppType + " " + retentionPeriod.ToString();
                        }
                    }
                }

                if (!useMachineCfg)
                {
                    try
                    {
                        // An instance that exits with a code other than Success saved nothing;
                        // like a launch that throws, it gets the admin-rights message.
                        if (this.startNewLogToolProcessAsElevated(wrapperCmd) != ReturnCode.Success)
                            throw new ApplicationException();
                    }
                    catch 
                    {
                        ShowMessageBox(SELogToolStrings.MESSAGE_TEXT_ADMIN_RIGHTS_REQUIRED, 
                                       SELogToolStrings.TEXT_ERROR, 
                                       MessageBoxButtons.OK, 
                                       MessageBoxIcon.Stop);
                        return;
                    }
                }

                ShowMessageBox(SELogToolStrings.MESSAGE_TEXT_SAVE_OFFLINE_BACKUP_SETTINGS_SUCCESS, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ShowMessageBox(ex.Message, SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
	}
}
