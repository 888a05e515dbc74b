namespace SELogTool.DragonSettings.DragonOfflineBackup.Controls
{
    partial class DragonOfflineBackupPerApplicationSettingsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            this.griDragonOfflineBackupSettings = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.griDragonOfflineBackupSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // griDragonOfflineBackupSettings
            // 
            this.griDragonOfflineBackupSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this.griDragonOfflineBackupSettings.DisplayLayout.GroupByBox.Appearance = appearance1;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griDragonOfflineBackupSettings.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
            this.griDragonOfflineBackupSettings.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griDragonOfflineBackupSettings.DisplayLayout.GroupByBox.Hidden = true;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance3.BackColor2 = System.Drawing.SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griDragonOfflineBackupSettings.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            this.griDragonOfflineBackupSettings.DisplayLayout.MaxColScrollRegions = 1;
            this.griDragonOfflineBackupSettings.DisplayLayout.MaxRowScrollRegions = 1;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.ActiveCellAppearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Highlight;
            appearance5.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.ActiveRowAppearance = appearance5;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.CellAppearance = appearance7;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.CellPadding = 0;
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            appearance9.TextHAlignAsString = "Left";
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.RowAppearance = appearance10;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.griDragonOfflineBackupSettings.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
            this.griDragonOfflineBackupSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.griDragonOfflineBackupSettings.Location = new System.Drawing.Point(0, 0);
            this.griDragonOfflineBackupSettings.Name = "griDragonOfflineBackupSettings";
            this.griDragonOfflineBackupSettings.Size = new System.Drawing.Size(340, 248);
            this.griDragonOfflineBackupSettings.TabIndex = 5;
            this.griDragonOfflineBackupSettings.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.griDragonOfflineBackupSettings.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.griDragonOfflineBackupSettings_CellChange);
            // 
            // DragonOfflineBackupPerApplicationSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.griDragonOfflineBackupSettings);
            this.Name = "DragonOfflineBackupPerApplicationSettingsView";
            this.Size = new System.Drawing.Size(340, 248);
            ((System.ComponentModel.ISupportInitialize)(this.griDragonOfflineBackupSettings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid griDragonOfflineBackupSettings;
    }
}
