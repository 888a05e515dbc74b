/*
 * Shows a dialog where the user picks files to bundle and send. A grid bound to the T_LogFile
 * table of a DSMailSend dataset lists each file with a send checkbox, a path and a hidden folder
 * value. Files come in through the constructor's collection, a file-open dialog, a scan of fixed
 * Nuance folders under the roaming and machine-wide application-data folders, and an msinfo32
 * report written to the temp folder; new rows start checked. The grid's key, mouse and selection
 * handlers share m_bChecked, m_bNowUpdated, m_sync and m_lastSelectedRows to toggle checkboxes
 * across a multi-row selection and then put that selection back. Sending asks for a zip path, zips
 * the checked rows on a worker task behind a progress window, hands the zip to FrmZipSender and
 * closes the form.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.Windows.Forms;
using SpeechExecLogTool.DataHandling;
using SpeechExecLogTool.DataSets;

using Microsoft.Win32;
using SpeechExecLogTool.Resources;
using SpeechExecLogTool.Forms.ProgressForms;
using SpeechExecLogTool.Forms.TemplateForms;

#endregion Using Directives

namespace SpeechExecLogTool.Forms
{
	internal class FrmSendLogs : System.Windows.Forms.Form
	{
		/// <summary>
		/// Keys into the folder table built by CollectDragonLogFiles; each key decides which files
		/// are taken from its folder and is stored as the folder value of every file found there.
		/// </summary>
		private const string ProgData_NatSpeak12 = "ProgData_NatSpeak12";
		private const string ProgData_NatSpeak14 = "ProgData_NatSpeak14";
		private const string ProgData_NatSpeak15 = "ProgData_NatSpeak15";
		private const string ProgData_NatSpeak14Logs = "ProgData_NatSpeak14Logs";
		private const string ProgData_NatSpeak15Logs = "ProgData_NatSpeak15Logs";
		private const string ProgData_SDK14 = "ProgData_SDK14";
		private const string ProgData_SDK14Logs = "ProgData_SDK14Logs";

		/// <summary>
		/// Keys for the per-user roaming folders; these pick two named ini files plus the *.log
		/// files at the folder's top level.
		/// </summary>
		private const string AppData_NatSpeak12 = "AppData_NatSpeak12";
		private const string AppData_NatSpeak14 = "AppData_NatSpeak14";
		private const string AppData_NatSpeak15 = "AppData_NatSpeak15";
		private const string AppData_SDK14 = "AppData_SDK14";

		/// <summary>
		/// Dataset behind the grid; its T_LogFile table is the single list of files that every add
		/// path writes to and that GetLogFiles reads back.
		/// </summary>
		private DSMailSend m_ds;
		
		/// <summary>
		/// Static, so one dialog object is created on first use and then shared by every instance
		/// of this form for the rest of the process; Multiselect is set only at that creation.
		/// </summary>
		private static OpenFileDialog m_openFileDialog;

		/// <summary>
		/// Selection recorded by AfterSelectChange while no checkbox toggle is pending, used to put
		/// the selection back after a toggle.
		/// </summary>
		private List<Infragistics.Win.UltraWinGrid.UltraGridRow> m_lastSelectedRows =
			new List<Infragistics.Win.UltraWinGrid.UltraGridRow>();

		/// <summary>
		/// Value the next multi-row toggle writes to every selected row, flipped after each toggle;
		/// it starts false, so the first space-bar press unchecks the selection and the second
		/// checks it.
		/// </summary>
		private bool m_bChecked;
		/// <summary>
		/// Set after a multi-row toggle so the next AfterSelectChange restores m_lastSelectedRows
		/// instead of recording the new selection; cleared only when a restore runs.
		/// </summary>
		private bool m_bNowUpdated;
		/// <summary>
		/// Re-entrancy guard: clearing and refilling the selection raises AfterSelectChange again,
		/// and this flag keeps those nested calls from restoring once more.
		/// </summary>
		private bool m_sync;

		private SEAppLogInfo _logInfo;
		
		/// <summary>
		/// Subkey opened under HKEY_LOCAL_MACHINE; its Path value is taken as the msinfo32
		/// executable.
		/// </summary>
		private const string MSINFO_PATH_ROOT_REGKEY =
			"SOFTWARE\\Microsoft\\Shared Tools\\Msinfo";
		
		#region Child Control Declarations

		private System.ComponentModel.Container m_components;
		private Infragistics.Win.UltraWinGrid.UltraGrid griLogFiles;
		private Infragistics.Win.Misc.UltraGroupBox grpSendLogFiles;
		private Infragistics.Win.Misc.UltraLabel lblSelectLogFilesToSend;
		private Infragistics.Win.Misc.UltraLabel lblDescription;
		private Infragistics.Win.Misc.UltraButton btnAddLogfiles;
		private Infragistics.Win.Misc.UltraButton btnSendLogFiles;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraButton btnCollectMsInfo;
		private Infragistics.Win.Misc.UltraButton btnAddDragonLogFiles;

		#endregion Child Control Declarations
	
		
		#region Control Definitions

		/// <summary>
		/// Builds the child controls with resource-driven layout and fixed grid appearances, wires
		/// the grid's AfterSelectChange, KeyDown and MouseDown and four button Click handlers, and
		/// makes btnCancel both the CancelButton and a DialogResult.Cancel button, so Escape or
		/// that button closes the dialog without a handler. BeginInit and SuspendLayout bracket the
		/// setup so layout runs once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(FrmSendLogs));
			Infragistics.Win.Appearance groupByBoxAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance bandLabelAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance promptAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance activeCellAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance activeRowAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance cardAreaAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance groupByRowAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance rowAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance templateAddRowAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance groupHeaderAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance selectLabelAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance descriptionAppearance = new Infragistics.Win.Appearance();
			this.griLogFiles = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.grpSendLogFiles = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblSelectLogFilesToSend = new Infragistics.Win.Misc.UltraLabel();
			this.lblDescription = new Infragistics.Win.Misc.UltraLabel();
			this.btnAddLogfiles = new Infragistics.Win.Misc.UltraButton();
			this.btnSendLogFiles = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.btnCollectMsInfo = new Infragistics.Win.Misc.UltraButton();
			this.btnAddDragonLogFiles = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.griLogFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSendLogFiles)).BeginInit();
			this.grpSendLogFiles.SuspendLayout();
			this.SuspendLayout();
			// 
			// griLogFiles
			// 
			resources.ApplyResources(this.griLogFiles, "griLogFiles");
			groupByBoxAppearance.BackColor = System.Drawing.SystemColors.ActiveBorder;
			groupByBoxAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
			groupByBoxAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			groupByBoxAppearance.BorderColor = System.Drawing.SystemColors.Window;
			this.griLogFiles.DisplayLayout.GroupByBox.Appearance = groupByBoxAppearance;
			bandLabelAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
			this.griLogFiles.DisplayLayout.GroupByBox.BandLabelAppearance = bandLabelAppearance;
			this.griLogFiles.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.griLogFiles.DisplayLayout.GroupByBox.Hidden = true;
			promptAppearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
			promptAppearance.BackColor2 = System.Drawing.SystemColors.Control;
			promptAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			promptAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
			this.griLogFiles.DisplayLayout.GroupByBox.PromptAppearance = promptAppearance;
			activeCellAppearance.BackColor = System.Drawing.SystemColors.Window;
			activeCellAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
			this.griLogFiles.DisplayLayout.Override.ActiveCellAppearance = activeCellAppearance;
			activeRowAppearance.BackColor = System.Drawing.SystemColors.Highlight;
			activeRowAppearance.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.griLogFiles.DisplayLayout.Override.ActiveRowAppearance = activeRowAppearance;
			this.griLogFiles.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.griLogFiles.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			cardAreaAppearance.BackColor = System.Drawing.SystemColors.Window;
			this.griLogFiles.DisplayLayout.Override.CardAreaAppearance = cardAreaAppearance;
			cellAppearance.BorderColor = System.Drawing.Color.Silver;
			cellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.griLogFiles.DisplayLayout.Override.CellAppearance = cellAppearance;
			this.griLogFiles.DisplayLayout.Override.CellPadding = 0;
			groupByRowAppearance.BackColor = System.Drawing.SystemColors.Control;
			groupByRowAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
			groupByRowAppearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			groupByRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			groupByRowAppearance.BorderColor = System.Drawing.SystemColors.Window;
			this.griLogFiles.DisplayLayout.Override.GroupByRowAppearance = groupByRowAppearance;
			resources.ApplyResources(headerAppearance, "appearance10");
			headerAppearance.ForceApplyResources = "";
			this.griLogFiles.DisplayLayout.Override.HeaderAppearance = headerAppearance;
			this.griLogFiles.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.griLogFiles.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			rowAppearance.BackColor = System.Drawing.SystemColors.Window;
			rowAppearance.BorderColor = System.Drawing.Color.Silver;
			this.griLogFiles.DisplayLayout.Override.RowAppearance = rowAppearance;
			this.griLogFiles.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			templateAddRowAppearance.BackColor = System.Drawing.SystemColors.ControlLight;
			this.griLogFiles.DisplayLayout.Override.TemplateAddRowAppearance = templateAddRowAppearance;
			this.griLogFiles.Name = "griLogFiles";
			this.griLogFiles.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griLogFiles_AfterSelectChange);
			this.griLogFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.griLogFiles_KeyDown);
			this.griLogFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.griLogFiles_MouseDown);
			// 
			// grpSendLogFiles
			// 
			resources.ApplyResources(this.grpSendLogFiles, "grpSendLogFiles");
			this.grpSendLogFiles.Controls.Add(this.lblSelectLogFilesToSend);
			this.grpSendLogFiles.Controls.Add(this.griLogFiles);
			this.grpSendLogFiles.Controls.Add(this.lblDescription);
			resources.ApplyResources(groupHeaderAppearance.FontData, "appearance6.FontData");
			resources.ApplyResources(groupHeaderAppearance, "appearance6");
			groupHeaderAppearance.ForceApplyResources = "FontData|";
			this.grpSendLogFiles.HeaderAppearance = groupHeaderAppearance;
			this.grpSendLogFiles.Name = "grpSendLogFiles";
			this.grpSendLogFiles.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// lblSelectLogFilesToSend
			// 
			resources.ApplyResources(this.lblSelectLogFilesToSend, "lblSelectLogFilesToSend");
			selectLabelAppearance.BackColor = System.Drawing.Color.Transparent;
			selectLabelAppearance.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblSelectLogFilesToSend.Appearance = selectLabelAppearance;
			this.lblSelectLogFilesToSend.Name = "lblSelectLogFilesToSend";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			descriptionAppearance.BackColor = System.Drawing.Color.Transparent;
			descriptionAppearance.ForeColor = System.Drawing.Color.DarkBlue;
			resources.ApplyResources(descriptionAppearance, "appearance2");
			resources.ApplyResources(descriptionAppearance.FontData, "appearance2.FontData");
			descriptionAppearance.ForceApplyResources = "FontData|";
			this.lblDescription.Appearance = descriptionAppearance;
			this.lblDescription.Name = "lblDescription";
			// 
			// btnAddLogfiles
			// 
			resources.ApplyResources(this.btnAddLogfiles, "btnAddLogfiles");
			this.btnAddLogfiles.Name = "btnAddLogfiles";
			this.btnAddLogfiles.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			this.btnAddLogfiles.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnAddLogfiles.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.btnAddLogfiles.Click += new System.EventHandler(this.btnAddLogfiles_Click);
			// 
			// btnSendLogFiles
			// 
			resources.ApplyResources(this.btnSendLogFiles, "btnSendLogFiles");
			this.btnSendLogFiles.Name = "btnSendLogFiles";
			this.btnSendLogFiles.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			this.btnSendLogFiles.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnSendLogFiles.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.btnSendLogFiles.Click += new System.EventHandler(this.btnSendLogFiles_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			this.btnCancel.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			// 
			// btnCollectMsInfo
			// 
			resources.ApplyResources(this.btnCollectMsInfo, "btnCollectMsInfo");
			this.btnCollectMsInfo.Name = "btnCollectMsInfo";
			this.btnCollectMsInfo.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			this.btnCollectMsInfo.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnCollectMsInfo.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.btnCollectMsInfo.Click += new System.EventHandler(this.btnCollectMsInfo_Click);
			// 
			// btnAddDragonLogFiles
			// 
			resources.ApplyResources(this.btnAddDragonLogFiles, "btnAddDragonLogFiles");
			this.btnAddDragonLogFiles.Name = "btnAddDragonLogFiles";
			this.btnAddDragonLogFiles.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
			this.btnAddDragonLogFiles.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnAddDragonLogFiles.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.btnAddDragonLogFiles.Click += new System.EventHandler(this.btnAddDragonLogFiles_Click);
			// 
			// FrmSendLogs
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnAddDragonLogFiles);
			this.Controls.Add(this.btnCollectMsInfo);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSendLogFiles);
			this.Controls.Add(this.btnAddLogfiles);
			this.Controls.Add(this.grpSendLogFiles);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSendLogs";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.griLogFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSendLogFiles)).EndInit();
			this.grpSendLogFiles.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion Control Definitions
		
		#region Constructor, Destructor and Failsafe Disposal
		/// <summary>
		/// Order matters: Initialize binds the grid before InitializeGridAppearance looks up its
		/// columns by name, and the send button state is read from the bound rows last. A null
		/// collection gives an empty grid.
		/// </summary>
		internal FrmSendLogs(StringCollection logFiles)
		{
			InitializeComponent();
			Initialize(logFiles);
			InitializeGridAppearance();
			UpdateSendButtonEnabledState();
		}
		
		#endregion Constructor, Destructor and Failsafe Disposal

		#region Protected Methods and Properties

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( m_components != null )
					m_components.Dispose();
			}
			
			base.Dispose( disposing );
		}
		
		#endregion Protected Methods

		#region Private Methods

		// Loads the datasets with stored data
		private void Initialize(StringCollection logFiles)
		{
			m_ds = new DSMailSend();

			if (logFiles != null)
			{
				foreach(string str in logFiles)
				{
					AddLogFile(str);
				}
			}
			
			// Marks the initial rows as unchanged before binding, so only rows added later count
			// as added in the dataset's change tracking.
			m_ds.AcceptChanges();
			griLogFiles.DataSource = m_ds;
			griLogFiles.DataMember = m_ds.T_LogFile.TableName;

		}

		/// <summary>
		/// Copies the shared grid template first, then adjusts band 0: the checkbox column gets its
		/// caption, width 70 and a hand cursor, the path column its caption, and the folder column
		/// is hidden since it is only carried through to LogFileInfo.
		/// </summary>
		private void InitializeGridAppearance()
		{
			TemplateFormWrapper.I.CopyGridTemplate(griLogFiles);

			griLogFiles.DisplayLayout.AutoFitStyle =
				Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;

			Infragistics.Win.UltraWinGrid.UltraGridColumn checkBoxColumn =
				griLogFiles.DisplayLayout.Bands[0].Columns[m_ds.T_LogFile.C_CheckedColumn.ColumnName];
			checkBoxColumn.Header.Caption = SELogToolStrings.COL_SEND;
			checkBoxColumn.Width = 70;
			checkBoxColumn.CellAppearance.Cursor = Cursors.Hand;

			griLogFiles.DisplayLayout.Bands[0].Columns[
				m_ds.T_LogFile.C_LogFilePathColumn.ColumnName].Header.Caption =
				SELogToolStrings.COL_LOG_FILE_PATH;

			griLogFiles.DisplayLayout.Bands[0].Columns[
				m_ds.T_LogFile.C_LogFileFolderColumn.ColumnName].Hidden = true;
		}

		/// <summary>
		/// Appends one row, checked so the file is a send candidate at once; null or empty paths
		/// are ignored. There is no duplicate check here: callers that must avoid repeats go
		/// through AddOnlyNewFilesToDS.
		/// </summary>
		private void AddLogFile(string sLogFile, string sLogFolder = "")
		{
			if (string.IsNullOrEmpty(sLogFile))
				return;

			DSMailSend.T_LogFileRow row = m_ds.T_LogFile.NewT_LogFileRow();
			row.C_Checked = true;
			row.C_LogFilePath = sLogFile;
			row.C_LogFileFolder = sLogFolder;
			m_ds.T_LogFile.AddT_LogFileRow(row);
		}

		/// <summary>
		/// Reads the dataset table rather than the grid rows; with true only checked rows are kept,
		/// with false every row, which AddOnlyNewFilesToDS uses for its duplicate test. Returns a
		/// new array on each call, empty when there are no rows.
		/// </summary>
		private LogFileInfo[] GetLogFiles(bool bOnlySelectedLogFiles)
		{
			List<LogFileInfo> list = new List<LogFileInfo>();
			
			foreach(DSMailSend.T_LogFileRow row in m_ds.T_LogFile.Rows)
			{
				if (row == null)
					continue;

				if (bOnlySelectedLogFiles == false || row.C_Checked)
					list.Add(new LogFileInfo(row.C_LogFilePath, row.C_LogFileFolder));
			}
			
			return list.ToArray();
		}

		/// <summary>
		/// Enables Send as soon as one grid row has a true checkbox value and stops scanning there;
		/// with no rows, or none checked, the button stays disabled. The constructor, the add paths
		/// and the toggle handlers call this after changing rows.
		/// </summary>
		private void UpdateSendButtonEnabledState()
		{
			bool enabled = false;
			foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in griLogFiles.Rows)
			{
				if (row == null)
					continue;

				if ((bool)row.Cells[m_ds.T_LogFile.C_CheckedColumn.ColumnName].Value)
				{
					enabled = true;
					break;
				}
			}

			btnSendLogFiles.Enabled = enabled;
		}

		/// <summary>
		/// Throws the same ApplicationException, naming the key, when the key is missing or Path is
		/// absent or not a string, since the as-cast yields null then; CollectMsInfo turns that
		/// into a warning. The file itself is not checked here.
		/// </summary>
		private string GetMSINFOFullPath()
		{
			string sPath = "";
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(
					   MSINFO_PATH_ROOT_REGKEY))
			{
				//Try to read key values
				ApplicationException notFoundException =
					new ApplicationException(string.Format(
							SELogToolStrings.ERROR_REGISTRY_NOT_CONTAINS_MSINFO32_INSTALL_PATH_0,
							"HKLM\\" + MSINFO_PATH_ROOT_REGKEY));
				
				if (key == null)
					throw notFoundException;

				sPath = key.GetValue("Path", null) as string;
				
				if (sPath == null)
					throw notFoundException;
			}

			return sPath;
		}

		/// <summary>
		/// Starts in the temp folder with a default file name; returns null unless the dialog ends
		/// with OK, which btnSendLogFiles_Click treats as a cancel.
		/// </summary>
		private string RequestZipFileName()
		{
			string sFile = "";

			//Open save as dialog box to get the
			//filename to be used when saving
			using(SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.InitialDirectory = System.IO.Path.GetTempPath();
				dlg.FileName = "SpeechExecLogFiles.zip";
				dlg.Filter = "Zip packages (*.zip)|*.zip|All files (*.*)|*.*";
				
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return null;

				sFile = dlg.FileName;
			}

			return sFile;
		}

		/// <summary>
		/// Runs Helper.ZipFiles over the checked files on a worker task while a modal progress
		/// window with a cancel button is shown, then returns the task's result. processSucceeded
		/// is shared with the task through the lambda and stays true unless ZipFiles returns false
		/// or throws.
		/// </summary>
		private bool ZipLogFiles(string zipFileName)
		{
			bool processSucceeded = true;
			
			using(FrmProgressWindow progressWindow =
					  new FrmProgressWindow())
			{
				string progressText = SELogToolStrings.TEXT_CREATING_ZIP_PACKAGE;
				progressWindow.Text = progressText;
				progressWindow.StartPosition = FormStartPosition.CenterParent;
				progressWindow.CancelButtonEnabled = true;

				Task task = new Task(() =>
					{
						progressWindow.SetProgressLabel(progressText);
						try
						{
							// LogFilesToSend is evaluated on the worker thread, so the checked
							// rows are read from the dataset at that moment.
							processSucceeded = Helper.ZipFiles(
							               LogFilesToSend, zipFileName, progressWindow);
						}
						catch
						{
							processSucceeded = false;
							// Rethrowing faults the task, which is what lets the continuation
							// report the message; processSucceeded is already false by then.
							throw;
						}
						

					});
				
				// Scheduled on the synchronization context captured here, so the message box
				// appears on the form's thread; returning true from Handle marks each inner
				// exception handled.
				task.ContinueWith(t =>
				                  {
					                  if (t.IsFaulted)
					                  {
						                  t.Exception.Handle(ex =>
						                                     {
							                                     MessageBox.Show(this, ex.Message, SELogToolStrings.TEXT_ERROR,
							                                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
							                                     return true;
						                                     });
					                  }
				                  }, TaskScheduler.FromCurrentSynchronizationContext());
				task.Start();
				
				// ShowDialog blocks here while the zip task runs on a worker thread; the task closes
				// the progress window before it stores its result, so that result is read only once
				// the task has ended.
				progressWindow.ShowDialog(this);
				// WaitAny does not rethrow a task's exception, so a failed zip reaches the caller
				// only as false.
				Task.WaitAny(task);
			}

			return processSucceeded;
		}

		/// <summary>
		/// Shows FrmZipSender modally with this form's icon, centered on it, and the zip path;
		/// returns only after that dialog closes, and its result is not read.
		/// </summary>
		private void SendZippedLogs(string zipFileName)
		{
			using(FrmZipSender sendFrm = new FrmZipSender())
			{
				sendFrm.Icon = this.Icon;
				sendFrm.StartPosition = FormStartPosition.CenterParent;
				sendFrm.ZipFileName = zipFileName;
				sendFrm.ShowDialog(this);
			}
		}

		#endregion Private Methods


		#region Public Methods and Properties

		/// <summary>
		/// Recomputed on every read from the checked rows; ZipLogFiles reads it on its worker task.
		/// </summary>
		internal LogFileInfo[] LogFilesToSend
		{
			get
			{
				return GetLogFiles(true);
			}
		}

		#endregion Public Methods and Properties


		#region Event Handlers

		/// <summary>
		/// Space with no modifier writes m_bChecked to every selected row, then flips it, so
		/// repeated presses alternate uncheck and check whatever each row held; e.g. two selected
		/// rows, one checked and one not, both become unchecked on the first press. m_bNowUpdated
		/// is set so the next selection change restores the saved selection.
		/// </summary>
		private void griLogFiles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space && e.Modifiers == Keys.None)
			{
				//always process these events by catching the space bar click  event and
				//update the grid selection accordingly
				Infragistics.Win.UltraWinGrid.Selected selected = griLogFiles.Selected;
				if (selected != null && selected.Rows.Count > 0)
				{
					foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in selected.Rows)
					{
						if (row == null)
							continue;
						//grid is checked, so toggle all the rows checked
						row.Cells[m_ds.T_LogFile.C_CheckedColumn.ColumnName].Value = m_bChecked;
					}

					m_bNowUpdated = true;
					m_bChecked = !m_bChecked;
					UpdateSendButtonEnabledState();
				}
			}
		}

		/// <summary>
		/// Acts only on a single left click on a cell of the checkbox column, found by hit-testing
		/// the point and asking the element for its cell context; the column key and the dataset
		/// column name are compared trimmed and lowercased.
		/// </summary>
		private void griLogFiles_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.Clicks != 1)
				return;

			// is the user selecting the row by clicking on the checkbox?
			// (which is not straightforward and is determined in the following lines) 
			Infragistics.Win.UIElement element =
				griLogFiles.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));

			if (element == null)
				return;

			Infragistics.Win.UltraWinGrid.UltraGridCell cell = 
				element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell), true) 
				as Infragistics.Win.UltraWinGrid.UltraGridCell;

			if (cell == null || cell.Column.Key.Trim().ToLower() !=
			    m_ds.T_LogFile.C_CheckedColumn.ColumnName.Trim().ToLower())
				return;

			// Row was clicked (and we are clicking on the CheckBox cell)
			// so toggle all selected rows' Select Column...
			Infragistics.Win.UltraWinGrid.Selected selected = griLogFiles.Selected;
			if (selected != null && selected.Rows.Count > 0)
			{
				// With one selected row the click inverts that row's value and leaves m_bChecked
				// and m_bNowUpdated unchanged.
				if (selected.Rows.Count == 1)
				{
					Infragistics.Win.UltraWinGrid.UltraGridRow theOnlyRow = selected.Rows[0];
					if (theOnlyRow != null)
					{
						bool bSelected = (bool)theOnlyRow.Cells[m_ds.T_LogFile.C_CheckedColumn.ColumnName].Value;
						theOnlyRow.Cells[m_ds.T_LogFile.C_CheckedColumn.ColumnName].Value =
							!bSelected;
					}
				}
				else
				{
					// With several selected rows all get m_bChecked, as with the space bar, and
					// the flag flips; m_bNowUpdated then makes AfterSelectChange put back the
					// selection that existed before the click.
					foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in selected.Rows)
					{
						if (row == null)
							continue;
						row.Cells[m_ds.T_LogFile.C_CheckedColumn.ColumnName].Value = m_bChecked;
					}

					m_bNowUpdated = true;
					m_bChecked = !m_bChecked;
				}

				UpdateSendButtonEnabledState();
			}
		}

		/// <summary>
		/// With no toggle pending it copies the current selection into m_lastSelectedRows; after a
		/// toggle it replaces the selection with that saved copy and clears m_bNowUpdated. If the
		/// saved list is empty nothing is restored and m_bNowUpdated stays set, so the next change
		/// is again handled as a restore attempt.
		/// </summary>
		private void griLogFiles_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			if (!m_bNowUpdated)
			{
				//keep track of the selected records for use later
				m_lastSelectedRows.Clear();

				Infragistics.Win.UltraWinGrid.Selected selected = griLogFiles.Selected;
				if (selected != null && selected.Rows.Count > 0)
				{
					foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in selected.Rows)
					{
						if (row != null)
							m_lastSelectedRows.Add(row);
					}
				}
			}
			else if (!m_sync)
			{
				//restore the selected rows to previously selected to maintain
				//our UI paradigm of checkbox checked = selected
				if (m_lastSelectedRows != null && m_lastSelectedRows.Count > 0)
				{
					// Clear and AddRange raise this event again; with m_bNowUpdated still true and
					// m_sync set, those nested calls fall through both branches, so the saved list
					// is neither overwritten nor applied twice.
					m_sync = true;
					griLogFiles.Selected.Rows.Clear();
					griLogFiles.Selected.Rows.AddRange(m_lastSelectedRows.ToArray());
					m_bNowUpdated = false;
					m_sync = false;
				}
			}
		}

		/// <summary>
		/// Every chosen path, with an empty folder value, goes through AddOnlyNewFilesToDS so files
		/// already listed are not added twice; cancelling leaves the grid untouched.
		/// </summary>
		private void btnAddLogfiles_Click(object sender, System.EventArgs e)
		{
			if(m_openFileDialog == null)
			{
				m_openFileDialog = new OpenFileDialog();
				m_openFileDialog.Multiselect = true;
			}
			
			if (m_openFileDialog.ShowDialog(this) != DialogResult.OK)
				return;

			List<LogFileInfo> selectedFiles = new List<LogFileInfo>();
			foreach(string sLogFile in m_openFileDialog.FileNames)
			{
				selectedFiles.Add(new LogFileInfo(sLogFile, ""));
			}

			AddOnlyNewFilesToDS(selectedFiles);
		}

		/// <summary>
		/// Zero is shown with the TEXT_NO string instead of a digit: three new files give "3", none
		/// give that word.
		/// </summary>
		private void btnAddDragonLogFiles_Click(object sender, System.EventArgs e)
		{
			List<LogFileInfo> addedFiles = AddOnlyNewFilesToDS(CollectDragonLogFiles());
			int addedCount = addedFiles == null ? 0 : addedFiles.Count;
			string sAddedCount = addedCount == 0 ? SELogToolStrings.TEXT_NO : addedCount.ToString();

			new MessageBoxDisplayer(this).ShowMessageBox(
				string.Format(SELogToolStrings.MESSAGE_X_NEW_DRAGON_RELATED_FILE_ADDED, sAddedCount),
				this.Text,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}

		// Adds only the files that are not yet in the grid and returns them
		private List<LogFileInfo> AddOnlyNewFilesToDS(IEnumerable<LogFileInfo> logFilesToAdd)
		{
			// The existing list is taken once before the loop and not refreshed as rows are added,
			// so two inputs differing only in case, e.g. C:\a.log and C:\A.LOG, are both added
			// when neither was listed before. Paths are compared lowercased; null entries and
			// empty paths are skipped.
			List<LogFileInfo> addedFiles = new List<LogFileInfo>();
			LogFileInfo[] existingFiles = GetLogFiles(false);

			foreach (LogFileInfo logFile in logFilesToAdd)
			{
				string sFilePath = logFile?.FilePath;
				if (string.IsNullOrEmpty(sFilePath))
					continue;

				bool bIsNew = true;
				foreach (LogFileInfo existingFile in existingFiles)
				{
					if (!string.IsNullOrEmpty(existingFile.FilePath) &&
					    existingFile.FilePath.ToLower() == sFilePath.ToLower())
					{
						bIsNew = false;
						break;
					}
				}

				// The new row keeps the input's folder value; the returned list holds the input
				// objects, which the caller only counts.
				if (bIsNew)
				{
					AddLogFile(sFilePath, logFile.FolderName);
					addedFiles.Add(logFile);
				}
			}

			UpdateSendButtonEnabledState();
			return addedFiles;
		}

		/// <summary>
		/// The wait cursor covers the whole run, including the wait for msinfo32 to exit, and
		/// finally restores it even if CollectMsInfo throws.
		/// </summary>
		private void btnCollectMsInfo_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				CollectMsInfo();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Any lookup failure, from the registry or a missing file, is folded into one warning by
		/// formatting its message into the lookup-error template, and the method returns without
		/// starting a process.
		/// </summary>
		private void CollectMsInfo()
		{
			string sMsgMSINFOExeLookupError =
				SELogToolStrings.MSINFO_EXECUTABLE_PATH_LOOKUP_ERROR;
			
			//Extract MsInfo32 from the registry
			string sMSINFOPath = "";
			try
			{
				sMSINFOPath = GetMSINFOFullPath();
				if (File.Exists(sMSINFOPath) == false)
					throw new FileNotFoundException(string.Format(
							                                SELogToolStrings.ERROR_MSINFO32_FILE_NOT_FOUND_0,
							                                sMSINFOPath));
			}
			catch(Exception ex)
			{
				sMSINFOPath = "";
				sMsgMSINFOExeLookupError =
					string.Format(sMsgMSINFOExeLookupError, ex.Message);
			}
			
			//Display error if MsInfo 32 not found
			if (string.IsNullOrEmpty(sMSINFOPath))
			{
				new MessageBoxDisplayer(this).ShowMessageBox(sMsgMSINFOExeLookupError,
				                                             SELogToolStrings.TEXT_WARNING,
				                                             MessageBoxButtons.OK,
				                                             MessageBoxIcon.Warning);
				return;
			}
			
			//Create the temp file name and quote it
			string sMsInfoFilePath = Path.Combine(Path.GetTempPath(),
			                                      string.Format("SESysInfo{0}.nfo",
			                                                    DateTime.Now.ToString(
				                                                    "yyyyMMdd_HHmmssff")));

			// Quoted because the temp path may contain spaces and is passed on a command line.
			string sMsInfoFilePathQuoted = "\"" + sMsInfoFilePath + "\"";
			//Start the other process
			ProcessStartInfo info = new ProcessStartInfo(sMSINFOPath,
			                                             "/nfo " + sMsInfoFilePathQuoted);
			using(Process p = new Process())
			{
				p.StartInfo = info;
				// Start and the wait run on the UI thread, so the form does not respond until
				// msinfo32 exits; a start failure propagates to the click handler.
				p.Start();
				//Wait untill export completes
				p.WaitForExit();
			}

			//Add the file to the log file grid
			if (File.Exists(sMsInfoFilePath))
			{
				AddLogFile(sMsInfoFilePath, "");
				
				//Refresh the send button state
				UpdateSendButtonEnabledState();
			}
		}

		/// <summary>
		/// Maps each key to a folder under the Nuance folder of the roaming and the machine-wide
		/// application-data folders, skips folders that don't exist and collects by key group: four
		/// ini files for program-data product folders, every file in the logs folders plus their
		/// immediate subfolders, and two ini files plus top-level *.log files for per-user folders.
		/// </summary>
		private IEnumerable<LogFileInfo> CollectDragonLogFiles()
		{
			List<LogFileInfo> dragonLogFiles = new List<LogFileInfo>();

			string appDataFolderFullPath =
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				             "Nuance");

			string programDataFolderFullPath =
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), 
				             "Nuance");

			Dictionary<string, string> dicFolderInfo = new Dictionary<string, string>()
			{
				{ProgData_NatSpeak12, programDataFolderFullPath + "\\NaturallySpeaking12"},
				{ProgData_NatSpeak14, programDataFolderFullPath + "\\NaturallySpeaking14"},
				{ProgData_NatSpeak15, programDataFolderFullPath + "\\NaturallySpeaking15"},
				{ProgData_NatSpeak14Logs, programDataFolderFullPath + "\\NaturallySpeaking14\\logs"},
				{ProgData_NatSpeak15Logs, programDataFolderFullPath + "\\NaturallySpeaking15\\logs"},
				{ProgData_SDK14, programDataFolderFullPath + "\\Dragon SDK Client Edition14"},
				{ProgData_SDK14Logs, programDataFolderFullPath + "\\Dragon SDK Client Edition14\\logs"},


				{AppData_NatSpeak12, appDataFolderFullPath + "\\NaturallySpeaking12"},
				{AppData_NatSpeak14, appDataFolderFullPath + "\\NaturallySpeaking14"},
				{AppData_NatSpeak15, appDataFolderFullPath + "\\NaturallySpeaking15"},
				{AppData_SDK14, appDataFolderFullPath + "\\Dragon SDK Client Edition14"}
			};

			foreach (var folderInfo in dicFolderInfo)
			{
				string folderPath = folderInfo.Value;
				string folderKey = folderInfo.Key;


				if (Helper.DirectoryExists(folderPath) == false)
					continue;

				// The helper lambdas are rebuilt for each folder so they capture that iteration's
				// folderPath; only files that exist are added.
				Action<string, string> addOneFileFunc = (_fileFullSpec, _folderKeyForItem) =>
				{
					if (Helper.FileExists(_fileFullSpec))
						dragonLogFiles.Add(
							new LogFileInfo(_fileFullSpec, _folderKeyForItem));
				};

				Action<string[], string> addFilesFunc = (_fileNamesToAdd, _folderKeyForItems) =>
				{
					foreach (string fileName in _fileNamesToAdd)
					{
						string fileFullSpec = Path.Combine(folderPath, fileName);
						addOneFileFunc(fileFullSpec, _folderKeyForItems);
					}
				};

				// Declared as null first so the lambda can call itself; the recursive call passes
				// false, so only one level of subfolders is read. A subfolder's files get the key
				// joined with its name, e.g. ProgData_NatSpeak15Logs\old for a subfolder named
				// old.
				Action<string, string, string, bool> addFilesFromFolderFunc = null;
				//Recursive function
				addFilesFromFolderFunc = (_folderSpec, _wildCard, _folderKeyForItems,
					_include1stLevelSubfolders) =>
				{
					string[] filesToAdd = Helper.GetFilesFromFolder(_folderSpec, _wildCard);
					foreach (string fileFullSpec in filesToAdd)
						addOneFileFunc(fileFullSpec, _folderKeyForItems);

					if (_include1stLevelSubfolders)
					{
						var folders = Directory.EnumerateDirectories(_folderSpec);
						foreach (string subFolderFullSpec in folders)
						{
							DirectoryInfo dirInfo = new DirectoryInfo(subFolderFullSpec);
							//Get the folder name and recursively call this function
							Console.WriteLine(dirInfo.Name);
							string subFolderPath = Path.Combine(_folderKeyForItems, dirInfo.Name);
							addFilesFromFolderFunc(subFolderFullSpec, _wildCard, subFolderPath, false);
						}
					}
				};


				// An error in one folder is swallowed: files already found there stay in the list
				// and the scan moves on to the next folder.
				try
				{
					if (folderKey == ProgData_NatSpeak12
					    || folderKey == ProgData_NatSpeak14
					    || folderKey == ProgData_NatSpeak15
					    || folderKey == ProgData_SDK14
					    )
					{
						//"Program Data\NaturallySpeaking##"
						string[] filesToAdd = { "Natspeak.ini", "Nsapps.ini", "Nsdefaults.ini", "Nssystem.ini" };
						addFilesFunc(filesToAdd, folderKey);
					}
					else if (folderKey == ProgData_NatSpeak14Logs
					         || folderKey == ProgData_NatSpeak15Logs
					         || folderKey == ProgData_SDK14Logs
					         )
					{
						//"Program Data\NaturallySpeaking##\logs"
						addFilesFromFolderFunc(folderPath, "*.*", folderKey, true);
						
					}
					else if (folderKey == AppData_NatSpeak12
					         || folderKey == AppData_NatSpeak14
					         || folderKey == AppData_NatSpeak15
					         || folderKey == AppData_SDK14
					         )
					{
						//"Application Data\NaturallySpeaking##
						string[] filesToAdd = { "Nsuser.ini", "Tagent.ini" };
						addFilesFunc(filesToAdd, folderKey);
						
						//*.log files
						addFilesFromFolderFunc(folderPath, "*.log", folderKey, false);
					}
				}
				catch
				{
					//Just ignore
				}
			}

			return dragonLogFiles;
		}

		/// <summary>
		/// A cancelled save dialog or a failed zip ends the flow early and leaves the dialog open;
		/// the form closes only after the sender dialog has returned.
		/// </summary>
		private void btnSendLogFiles_Click(object sender, System.EventArgs e)
		{
			string zipFileName = RequestZipFileName();
			if (string.IsNullOrEmpty(zipFileName))
				return;

			if (!ZipLogFiles(zipFileName))
				return;

			SendZippedLogs(zipFileName);

			this.Close();
		}


		#endregion Event Handlers		
	}
}
