namespace SpeechExecLogTool.Forms {
	
	partial class FrmSpeechExecLogToolMain {
		
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox chkDiagnostics;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabSEComponents;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabDriverComponents;
		private Infragistics.Win.UltraWinGrid.UltraGrid griSEModules;
		private Infragistics.Win.UltraWinGrid.UltraGrid griDriverModules;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBrowseSELogDir;
		private Infragistics.Win.Misc.UltraButton btnBrowseSELogDir;
		private Infragistics.Win.Misc.UltraLabel lblBrowseSELogDir;
		private Infragistics.Win.Misc.UltraGroupBox grpBrowseSELogDir;
		private Infragistics.Win.Misc.UltraGroupBox grpLogToolMain;
		private Infragistics.Win.Misc.UltraLabel lblSelectApplication;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cbInstalledApplications;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnDisableAll;
		private System.Windows.Forms.Button btnSendLogFiles;
		private System.Windows.Forms.Button btnConfigInfo;
		private System.Windows.Forms.Button btnClose;
		private Infragistics.Win.Misc.UltraLabel lblResolvedSELogFilePath;
		private Infragistics.Win.Misc.UltraLabel lblResolvedPathValue;
		private System.Windows.Forms.Button btnResetFlexnetLicenses;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpLogConfig;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpDragonConfig;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpLicensing;
		private System.Windows.Forms.Label lblLicFlexNetLicenseResetExplanation;
		private System.Windows.Forms.Button btnApplyBackupSettings;
		private SELogTool.DragonSettings.DragonOfflineBackup.Controls.DragonOfflineBackupPerApplicationSettingsView dragonOfflineBackupSettingsView;
		
		/// <summary>
		/// Disposes the resources used by the form.
		/// </summary>
		/// <param name="disposing">True, if managed resources should be disposed</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Initializes the controls of the form.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSpeechExecLogToolMain));
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.tabSEComponents = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.grpBrowseSELogDir = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblResolvedPathValue = new Infragistics.Win.Misc.UltraLabel();
			this.lblResolvedSELogFilePath = new Infragistics.Win.Misc.UltraLabel();
			this.lblBrowseSELogDir = new Infragistics.Win.Misc.UltraLabel();
			this.btnBrowseSELogDir = new Infragistics.Win.Misc.UltraButton();
			this.txtBrowseSELogDir = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.griSEModules = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.tabDriverComponents = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.griDriverModules = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.tpLogConfig = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.grpLogToolMain = new Infragistics.Win.Misc.UltraGroupBox();
			this.cbInstalledApplications = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.lblSelectApplication = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.chkDiagnostics = new System.Windows.Forms.CheckBox();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnConfigInfo = new System.Windows.Forms.Button();
			this.btnDisableAll = new System.Windows.Forms.Button();
			this.btnSendLogFiles = new System.Windows.Forms.Button();
			this.tpDragonConfig = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.btnApplyBackupSettings = new System.Windows.Forms.Button();
			this.tpLicensing = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblLicFlexNetLicenseResetExplanation = new System.Windows.Forms.Label();
			this.btnResetFlexnetLicenses = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.dragonOfflineBackupSettingsView = new SELogTool.DragonSettings.DragonOfflineBackup.Controls.DragonOfflineBackupPerApplicationSettingsView();
			this.tabSEComponents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpBrowseSELogDir)).BeginInit();
			this.grpBrowseSELogDir.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBrowseSELogDir)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.griSEModules)).BeginInit();
			this.tabDriverComponents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.griDriverModules)).BeginInit();
			this.tpLogConfig.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpLogToolMain)).BeginInit();
			this.grpLogToolMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbInstalledApplications)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			this.tpDragonConfig.SuspendLayout();
			this.tpLicensing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
			this.tabMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabSEComponents
			// 
			this.tabSEComponents.Controls.Add(this.grpBrowseSELogDir);
			this.tabSEComponents.Controls.Add(this.griSEModules);
			resources.ApplyResources(this.tabSEComponents, "tabSEComponents");
			this.tabSEComponents.Name = "tabSEComponents";
			// 
			// grpBrowseSELogDir
			// 
			resources.ApplyResources(this.grpBrowseSELogDir, "grpBrowseSELogDir");
			appearance5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
			resources.ApplyResources(appearance5, "appearance5");
			appearance5.ForceApplyResources = "FontData|";
			this.grpBrowseSELogDir.Appearance = appearance5;
			this.grpBrowseSELogDir.Controls.Add(this.lblResolvedPathValue);
			this.grpBrowseSELogDir.Controls.Add(this.lblResolvedSELogFilePath);
			this.grpBrowseSELogDir.Controls.Add(this.lblBrowseSELogDir);
			this.grpBrowseSELogDir.Controls.Add(this.btnBrowseSELogDir);
			this.grpBrowseSELogDir.Controls.Add(this.txtBrowseSELogDir);
			this.grpBrowseSELogDir.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopInsideBorder;
			this.grpBrowseSELogDir.Name = "grpBrowseSELogDir";
			this.grpBrowseSELogDir.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// lblResolvedPathValue
			// 
			resources.ApplyResources(this.lblResolvedPathValue, "lblResolvedPathValue");
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWordWithLineLimit;
			resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
			resources.ApplyResources(appearance16, "appearance16");
			appearance16.ForceApplyResources = "FontData|";
			this.lblResolvedPathValue.Appearance = appearance16;
			this.lblResolvedPathValue.Name = "lblResolvedPathValue";
			// 
			// lblResolvedSELogFilePath
			// 
			resources.ApplyResources(this.lblResolvedSELogFilePath, "lblResolvedSELogFilePath");
			appearance19.BackColor = System.Drawing.Color.Transparent;
			appearance19.ForeColor = System.Drawing.Color.DarkBlue;
			resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
			resources.ApplyResources(appearance19, "appearance19");
			appearance19.ForceApplyResources = "FontData|";
			this.lblResolvedSELogFilePath.Appearance = appearance19;
			this.lblResolvedSELogFilePath.Name = "lblResolvedSELogFilePath";
			// 
			// lblBrowseSELogDir
			// 
			resources.ApplyResources(this.lblBrowseSELogDir, "lblBrowseSELogDir");
			appearance22.BackColor = System.Drawing.Color.Transparent;
			appearance22.ForeColor = System.Drawing.Color.DarkBlue;
			resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
			resources.ApplyResources(appearance22, "appearance22");
			appearance22.ForceApplyResources = "FontData|";
			this.lblBrowseSELogDir.Appearance = appearance22;
			this.lblBrowseSELogDir.Name = "lblBrowseSELogDir";
			// 
			// btnBrowseSELogDir
			// 
			resources.ApplyResources(this.btnBrowseSELogDir, "btnBrowseSELogDir");
			appearance23.Image = global::SpeechExecLogTool.Properties.Resources.browse_for_folder_normal_20x20;
			resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
			resources.ApplyResources(appearance23, "appearance23");
			appearance23.ForceApplyResources = "FontData|";
			this.btnBrowseSELogDir.Appearance = appearance23;
			this.btnBrowseSELogDir.ButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupBorderless;
			appearance24.Image = global::SpeechExecLogTool.Properties.Resources.browse_for_folder_hottrack_20x20;
			resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
			resources.ApplyResources(appearance24, "appearance24");
			appearance24.ForceApplyResources = "FontData|";
			this.btnBrowseSELogDir.HotTrackAppearance = appearance24;
			this.btnBrowseSELogDir.ImageSize = new System.Drawing.Size(20, 20);
			this.btnBrowseSELogDir.Name = "btnBrowseSELogDir";
			this.btnBrowseSELogDir.ShowFocusRect = false;
			this.btnBrowseSELogDir.ShowOutline = false;
			this.btnBrowseSELogDir.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.btnBrowseSELogDir.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnBrowseSELogDir.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.btnBrowseSELogDir.Click += new System.EventHandler(this.btnBrowseSELogDir_Click);
			// 
			// txtBrowseSELogDir
			// 
			resources.ApplyResources(this.txtBrowseSELogDir, "txtBrowseSELogDir");
			appearance25.BorderColor = System.Drawing.SystemColors.ControlDark;
			appearance25.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWordWithLineLimit;
			resources.ApplyResources(appearance25, "appearance25");
			resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
			appearance25.ForceApplyResources = "|FontData";
			this.txtBrowseSELogDir.Appearance = appearance25;
			this.txtBrowseSELogDir.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.txtBrowseSELogDir.Name = "txtBrowseSELogDir";
			this.txtBrowseSELogDir.ReadOnly = true;
			this.txtBrowseSELogDir.ValueChanged += new System.EventHandler(this.txtBrowseSELogDir_ValueChanged);
			// 
			// griSEModules
			// 
			resources.ApplyResources(this.griSEModules, "griSEModules");
			appearance20.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance20.BorderColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
			resources.ApplyResources(appearance20, "appearance20");
			appearance20.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.GroupByBox.Appearance = appearance20;
			appearance21.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
			resources.ApplyResources(appearance21, "appearance21");
			appearance21.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.GroupByBox.BandLabelAppearance = appearance21;
			this.griSEModules.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.griSEModules.DisplayLayout.GroupByBox.Hidden = true;
			appearance37.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance37.BackColor2 = System.Drawing.SystemColors.Control;
			appearance37.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance37.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
			resources.ApplyResources(appearance37, "appearance37");
			appearance37.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.GroupByBox.PromptAppearance = appearance37;
			appearance38.BackColor = System.Drawing.SystemColors.Window;
			appearance38.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
			resources.ApplyResources(appearance38, "appearance38");
			appearance38.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.Override.ActiveCellAppearance = appearance38;
			appearance39.BackColor = System.Drawing.SystemColors.Highlight;
			appearance39.ForeColor = System.Drawing.SystemColors.HighlightText;
			resources.ApplyResources(appearance39.FontData, "appearance39.FontData");
			resources.ApplyResources(appearance39, "appearance39");
			appearance39.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.Override.ActiveRowAppearance = appearance39;
			this.griSEModules.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.griSEModules.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
			resources.ApplyResources(appearance7, "appearance7");
			appearance7.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.Character;
			resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
			resources.ApplyResources(appearance8, "appearance8");
			appearance8.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.Override.CellAppearance = appearance8;
			this.griSEModules.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.griSEModules.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = System.Drawing.SystemColors.Control;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance9.BorderColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
			resources.ApplyResources(appearance9, "appearance9");
			appearance9.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			resources.ApplyResources(appearance10, "appearance10");
			resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
			appearance10.ForceApplyResources = "|FontData";
			this.griSEModules.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.griSEModules.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.griSEModules.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
			resources.ApplyResources(appearance11, "appearance11");
			appearance11.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.Override.RowAppearance = appearance11;
			this.griSEModules.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
			resources.ApplyResources(appearance12, "appearance12");
			appearance12.ForceApplyResources = "FontData|";
			this.griSEModules.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			this.griSEModules.Name = "griSEModules";
			this.griSEModules.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.griSEModules.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grid_CellListSelect);
			// 
			// tabDriverComponents
			// 
			this.tabDriverComponents.Controls.Add(this.griDriverModules);
			resources.ApplyResources(this.tabDriverComponents, "tabDriverComponents");
			this.tabDriverComponents.Name = "tabDriverComponents";
			// 
			// griDriverModules
			// 
			appearance34.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance34.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance34.BorderColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
			resources.ApplyResources(appearance34, "appearance34");
			appearance34.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.GroupByBox.Appearance = appearance34;
			appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
			resources.ApplyResources(appearance45, "appearance45");
			appearance45.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.GroupByBox.BandLabelAppearance = appearance45;
			this.griDriverModules.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.griDriverModules.DisplayLayout.GroupByBox.Hidden = true;
			appearance36.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance36.BackColor2 = System.Drawing.SystemColors.Control;
			appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance36.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
			resources.ApplyResources(appearance36, "appearance36");
			appearance36.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.GroupByBox.PromptAppearance = appearance36;
			appearance46.BackColor = System.Drawing.SystemColors.Window;
			appearance46.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
			resources.ApplyResources(appearance46, "appearance46");
			appearance46.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.Override.ActiveCellAppearance = appearance46;
			appearance15.BackColor = System.Drawing.SystemColors.Highlight;
			appearance15.ForeColor = System.Drawing.SystemColors.HighlightText;
			resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
			resources.ApplyResources(appearance15, "appearance15");
			appearance15.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.Override.ActiveRowAppearance = appearance15;
			this.griDriverModules.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.griDriverModules.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance47.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
			resources.ApplyResources(appearance47, "appearance47");
			appearance47.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.Override.CardAreaAppearance = appearance47;
			appearance13.BorderColor = System.Drawing.Color.Silver;
			appearance13.TextTrimming = Infragistics.Win.TextTrimming.Character;
			resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
			resources.ApplyResources(appearance13, "appearance13");
			appearance13.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.Override.CellAppearance = appearance13;
			this.griDriverModules.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.griDriverModules.DisplayLayout.Override.CellPadding = 0;
			appearance17.BackColor = System.Drawing.SystemColors.Control;
			appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
			appearance17.BorderColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
			resources.ApplyResources(appearance17, "appearance17");
			appearance17.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.Override.GroupByRowAppearance = appearance17;
			resources.ApplyResources(appearance14, "appearance14");
			resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
			appearance14.ForceApplyResources = "|FontData";
			this.griDriverModules.DisplayLayout.Override.HeaderAppearance = appearance14;
			this.griDriverModules.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.griDriverModules.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance48.BackColor = System.Drawing.SystemColors.Window;
			appearance48.BorderColor = System.Drawing.Color.Silver;
			resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
			resources.ApplyResources(appearance48, "appearance48");
			appearance48.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.Override.RowAppearance = appearance48;
			this.griDriverModules.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.griDriverModules.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
			appearance49.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
			resources.ApplyResources(appearance49, "appearance49");
			appearance49.ForceApplyResources = "FontData|";
			this.griDriverModules.DisplayLayout.Override.TemplateAddRowAppearance = appearance49;
			resources.ApplyResources(this.griDriverModules, "griDriverModules");
			this.griDriverModules.Name = "griDriverModules";
			this.griDriverModules.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.griDriverModules.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.griDriverModules_AfterCellUpdate);
			this.griDriverModules.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grid_CellListSelect);
			this.griDriverModules.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.griDriverModules_ClickCellButton);
			// 
			// tpLogConfig
			// 
			this.tpLogConfig.Controls.Add(this.grpLogToolMain);
			this.tpLogConfig.Controls.Add(this.chkDiagnostics);
			this.tpLogConfig.Controls.Add(this.btnApply);
			this.tpLogConfig.Controls.Add(this.btnConfigInfo);
			this.tpLogConfig.Controls.Add(this.btnDisableAll);
			this.tpLogConfig.Controls.Add(this.btnSendLogFiles);
			resources.ApplyResources(this.tpLogConfig, "tpLogConfig");
			this.tpLogConfig.Name = "tpLogConfig";
			// 
			// grpLogToolMain
			// 
			resources.ApplyResources(this.grpLogToolMain, "grpLogToolMain");
			this.grpLogToolMain.Controls.Add(this.cbInstalledApplications);
			this.grpLogToolMain.Controls.Add(this.lblSelectApplication);
			this.grpLogToolMain.Controls.Add(this.ultraTabControl1);
			resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
			resources.ApplyResources(appearance6, "appearance6");
			appearance6.ForceApplyResources = "FontData|";
			this.grpLogToolMain.HeaderAppearance = appearance6;
			this.grpLogToolMain.Name = "grpLogToolMain";
			this.grpLogToolMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// cbInstalledApplications
			// 
			appearance29.BorderColor = System.Drawing.Color.LightSteelBlue;
			resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
			resources.ApplyResources(appearance29, "appearance29");
			appearance29.ForceApplyResources = "FontData|";
			this.cbInstalledApplications.Appearance = appearance29;
			this.cbInstalledApplications.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cbInstalledApplications, "cbInstalledApplications");
			this.cbInstalledApplications.Name = "cbInstalledApplications";
			this.cbInstalledApplications.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.cbInstalledApplications.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.cbInstalledApplications.SelectionChanged += new System.EventHandler(this.cbInstalledApplications_SelectionChanged);
			// 
			// lblSelectApplication
			// 
			resources.ApplyResources(this.lblSelectApplication, "lblSelectApplication");
			appearance40.BackColor = System.Drawing.Color.Transparent;
			appearance40.ForeColor = System.Drawing.Color.DarkBlue;
			resources.ApplyResources(appearance40.FontData, "appearance40.FontData");
			resources.ApplyResources(appearance40, "appearance40");
			appearance40.ForceApplyResources = "FontData|";
			this.lblSelectApplication.Appearance = appearance40;
			this.lblSelectApplication.Name = "lblSelectApplication";
			// 
			// ultraTabControl1
			// 
			resources.ApplyResources(this.ultraTabControl1, "ultraTabControl1");
			appearance1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "FontData|";
			this.ultraTabControl1.Appearance = appearance1;
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.tabSEComponents);
			this.ultraTabControl1.Controls.Add(this.tabDriverComponents);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			ultraTab1.Key = "SEComponents";
			ultraTab1.TabPage = this.tabSEComponents;
			resources.ApplyResources(ultraTab1, "ultraTab1");
			ultraTab1.ForceApplyResources = "";
			ultraTab2.Key = "DriverComponents";
			ultraTab2.TabPage = this.tabDriverComponents;
			resources.ApplyResources(ultraTab2, "ultraTab2");
			ultraTab2.ForceApplyResources = "";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				ultraTab1,
				ultraTab2});
			// 
			// ultraTabSharedControlsPage1
			// 
			resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			// 
			// chkDiagnostics
			// 
			resources.ApplyResources(this.chkDiagnostics, "chkDiagnostics");
			this.chkDiagnostics.Checked = true;
			this.chkDiagnostics.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDiagnostics.Name = "chkDiagnostics";
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnConfigInfo
			// 
			resources.ApplyResources(this.btnConfigInfo, "btnConfigInfo");
			this.btnConfigInfo.Name = "btnConfigInfo";
			this.btnConfigInfo.UseVisualStyleBackColor = true;
			this.btnConfigInfo.Click += new System.EventHandler(this.btnConfigInfo_Click);
			// 
			// btnDisableAll
			// 
			resources.ApplyResources(this.btnDisableAll, "btnDisableAll");
			this.btnDisableAll.Name = "btnDisableAll";
			this.btnDisableAll.UseVisualStyleBackColor = true;
			this.btnDisableAll.Click += new System.EventHandler(this.btnDisableAll_Click);
			// 
			// btnSendLogFiles
			// 
			resources.ApplyResources(this.btnSendLogFiles, "btnSendLogFiles");
			this.btnSendLogFiles.Name = "btnSendLogFiles";
			this.btnSendLogFiles.UseVisualStyleBackColor = true;
			this.btnSendLogFiles.Click += new System.EventHandler(this.btnSendLogFiles_Click);
			// 
			// tpDragonConfig
			// 
			this.tpDragonConfig.Controls.Add(this.dragonOfflineBackupSettingsView);
			this.tpDragonConfig.Controls.Add(this.btnApplyBackupSettings);
			resources.ApplyResources(this.tpDragonConfig, "tpDragonConfig");
			this.tpDragonConfig.Name = "tpDragonConfig";
			// 
			// btnApplyBackupSettings
			// 
			resources.ApplyResources(this.btnApplyBackupSettings, "btnApplyBackupSettings");
			this.btnApplyBackupSettings.Name = "btnApplyBackupSettings";
			this.btnApplyBackupSettings.UseVisualStyleBackColor = true;
			this.btnApplyBackupSettings.Click += new System.EventHandler(this.btnApplyBackupSettings_Click);
			// 
			// tpLicensing
			// 
			this.tpLicensing.Controls.Add(this.lblLicFlexNetLicenseResetExplanation);
			this.tpLicensing.Controls.Add(this.btnResetFlexnetLicenses);
			resources.ApplyResources(this.tpLicensing, "tpLicensing");
			this.tpLicensing.Name = "tpLicensing";
			// 
			// lblLicFlexNetLicenseResetExplanation
			// 
			resources.ApplyResources(this.lblLicFlexNetLicenseResetExplanation, "lblLicFlexNetLicenseResetExplanation");
			this.lblLicFlexNetLicenseResetExplanation.Name = "lblLicFlexNetLicenseResetExplanation";
			// 
			// btnResetFlexnetLicenses
			// 
			resources.ApplyResources(this.btnResetFlexnetLicenses, "btnResetFlexnetLicenses");
			this.btnResetFlexnetLicenses.Name = "btnResetFlexnetLicenses";
			this.btnResetFlexnetLicenses.UseVisualStyleBackColor = true;
			this.btnResetFlexnetLicenses.Click += new System.EventHandler(this.btnResetFlexnetLicenses_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// tabMain
			// 
			resources.ApplyResources(this.tabMain, "tabMain");
			this.tabMain.Controls.Add(this.ultraTabSharedControlsPage2);
			this.tabMain.Controls.Add(this.tpLogConfig);
			this.tabMain.Controls.Add(this.tpDragonConfig);
			this.tabMain.Controls.Add(this.tpLicensing);
			this.tabMain.Name = "tabMain";
			this.tabMain.SharedControlsPage = this.ultraTabSharedControlsPage2;
			ultraTab3.TabPage = this.tpLogConfig;
			resources.ApplyResources(ultraTab3, "ultraTab3");
			ultraTab3.ForceApplyResources = "";
			ultraTab4.TabPage = this.tpDragonConfig;
			resources.ApplyResources(ultraTab4, "ultraTab4");
			ultraTab4.ForceApplyResources = "";
			ultraTab5.TabPage = this.tpLicensing;
			resources.ApplyResources(ultraTab5, "ultraTab5");
			ultraTab5.ForceApplyResources = "";
			this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				ultraTab3,
				ultraTab4,
				ultraTab5});
			// 
			// ultraTabSharedControlsPage2
			// 
			resources.ApplyResources(this.ultraTabSharedControlsPage2, "ultraTabSharedControlsPage2");
			this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
			// 
			// dragonOfflineBackupSettingsView
			// 
			resources.ApplyResources(this.dragonOfflineBackupSettingsView, "dragonOfflineBackupSettingsView");
			this.dragonOfflineBackupSettingsView.Name = "dragonOfflineBackupSettingsView";
			// 
			// FrmSpeechExecLogToolMain
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.btnClose);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Name = "FrmSpeechExecLogToolMain";
			this.Load += new System.EventHandler(this.FrmSpeechExecLogToolMain_Load);
			this.tabSEComponents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpBrowseSELogDir)).EndInit();
			this.grpBrowseSELogDir.ResumeLayout(false);
			this.grpBrowseSELogDir.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBrowseSELogDir)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.griSEModules)).EndInit();
			this.tabDriverComponents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.griDriverModules)).EndInit();
			this.tpLogConfig.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpLogToolMain)).EndInit();
			this.grpLogToolMain.ResumeLayout(false);
			this.grpLogToolMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbInstalledApplications)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			this.tpDragonConfig.ResumeLayout(false);
			this.tpLicensing.ResumeLayout(false);
			this.tpLicensing.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
			this.tabMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
