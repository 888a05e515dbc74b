namespace SpeechExecLogTool.Forms
{
    partial class FrmConfigurationInfo
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtConfigInfo;
        private System.Windows.Forms.Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtConfigInfo = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtConfigInfo
            // 
            this.txtConfigInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtConfigInfo.BackColor = System.Drawing.Color.White;
            this.txtConfigInfo.Location = new System.Drawing.Point(12, 12);
            this.txtConfigInfo.Multiline = true;
            this.txtConfigInfo.Name = "txtConfigInfo";
            this.txtConfigInfo.ReadOnly = true;
            this.txtConfigInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtConfigInfo.Size = new System.Drawing.Size(560, 200);
            this.txtConfigInfo.TabIndex = 0;
            this.txtConfigInfo.WordWrap = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(497, 224);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FrmConfigurationInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 259);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtConfigInfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfigurationInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
