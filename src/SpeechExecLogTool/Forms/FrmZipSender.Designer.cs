namespace SpeechExecLogTool.Forms
{
    partial class FrmZipSender
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblZipPackageExplanation;
        private System.Windows.Forms.Label lblYouCan;
        private System.Windows.Forms.Button btnEmailPackage;
        private System.Windows.Forms.Button btnOpenContainingFolder;
        private System.Windows.Forms.Button btnClose;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtZipFilePath;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.lblZipPackageExplanation = new System.Windows.Forms.Label();
            this.lblYouCan = new System.Windows.Forms.Label();
            this.btnEmailPackage = new System.Windows.Forms.Button();
            this.btnOpenContainingFolder = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtZipFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipFilePath)).BeginInit();
            this.SuspendLayout();
            // 
            // lblZipPackageExplanation
            // 
            this.lblZipPackageExplanation.AutoSize = true;
            this.lblZipPackageExplanation.Location = new System.Drawing.Point(17, 20);
            this.lblZipPackageExplanation.Name = "lblZipPackageExplanation";
            this.lblZipPackageExplanation.Size = new System.Drawing.Size(252, 13);
            this.lblZipPackageExplanation.TabIndex = 0;
            this.lblZipPackageExplanation.Text = "The Zip package has been successfully created as:";
            // 
            // lblYouCan
            // 
            this.lblYouCan.AutoSize = true;
            this.lblYouCan.Location = new System.Drawing.Point(17, 124);
            this.lblYouCan.Name = "lblYouCan";
            this.lblYouCan.Size = new System.Drawing.Size(50, 13);
            this.lblYouCan.TabIndex = 2;
            this.lblYouCan.Text = "You can:";
            // 
            // btnEmailPackage
            // 
            this.btnEmailPackage.Location = new System.Drawing.Point(20, 146);
            this.btnEmailPackage.Name = "btnEmailPackage";
            this.btnEmailPackage.Size = new System.Drawing.Size(126, 23);
            this.btnEmailPackage.TabIndex = 3;
            this.btnEmailPackage.Text = "&Email package";
            this.btnEmailPackage.UseVisualStyleBackColor = true;
            this.btnEmailPackage.Click += new System.EventHandler(this.btnEmailPackage_Click);
            // 
            // btnOpenContainingFolder
            // 
            this.btnOpenContainingFolder.Location = new System.Drawing.Point(164, 146);
            this.btnOpenContainingFolder.Name = "btnOpenContainingFolder";
            this.btnOpenContainingFolder.Size = new System.Drawing.Size(174, 23);
            this.btnOpenContainingFolder.TabIndex = 4;
            this.btnOpenContainingFolder.Text = "&Open containing folder";
            this.btnOpenContainingFolder.UseVisualStyleBackColor = true;
            this.btnOpenContainingFolder.Click += new System.EventHandler(this.btnOpenContainingFolder_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(460, 146);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // txtZipFilePath
            // 
            appearance2.TextVAlignAsString = "Middle";
            this.txtZipFilePath.Appearance = appearance2;
            this.txtZipFilePath.Location = new System.Drawing.Point(20, 42);
            this.txtZipFilePath.Multiline = true;
            this.txtZipFilePath.Name = "txtZipFilePath";
            this.txtZipFilePath.ReadOnly = true;
            this.txtZipFilePath.Size = new System.Drawing.Size(515, 51);
            this.txtZipFilePath.TabIndex = 6;
            // 
            // FrmZipSender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(547, 182);
            this.Controls.Add(this.txtZipFilePath);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpenContainingFolder);
            this.Controls.Add(this.btnEmailPackage);
            this.Controls.Add(this.lblYouCan);
            this.Controls.Add(this.lblZipPackageExplanation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmZipSender";
            this.ShowInTaskbar = false;
            this.Text = "Zip package created";
            ((System.ComponentModel.ISupportInitialize)(this.txtZipFilePath)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
