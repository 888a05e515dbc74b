/*
 * Lets the user build a log file path that may contain percent-wrapped path variables, and
 * previews the resolved path as they type. The grid lists three variables from CreateDataSet. A
 * cell button click or a left double-click on a row inserts that variable into txtPath. Every
 * change to txtPath runs txtPath_TextChanged, which refreshes the read-only txtResolvedPath
 * through Helper.ResolvePath using m_appType. Browse and OK both fill in the EXEFILENAME variable
 * plus ".log" as the file name, and OK validates the resolved path before closing. The caller
 * reads SelectedPath afterwards.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SpeechExecLogTool.Resources;

namespace SpeechExecLogTool.Forms
{
    internal class FrmPathBrowser : Form
    {   
        /// <summary>
        /// Static, so the folder dialog created on the first Browse click is reused by every
        /// instance of this form.
        /// </summary>
        private static SpeechExec.Core.UI.WinForms.Dialogs.FolderSelectDialog m_dlg = null;
        /// <summary>
        /// Passed to every ResolvePath call, and its name is shown as the EXEFILENAME variable's
        /// value.
        /// </summary>
        private DataHandling.SEApplicationType m_appType;
        /// <summary>
        /// Holds the variable table that the grid is bound to; CreateDataSet fills it.
        /// </summary>
        private DataSets.DSVariables m_ds = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel linkClearPath;
        private System.Windows.Forms.Label lblResolvedPath;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Label lblPathResolvedNote;
        private Infragistics.Win.UltraWinGrid.UltraGrid griVariables;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtResolvedPath;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPath;
        private Infragistics.Win.Misc.UltraButton btnBrowse;
        private Infragistics.Win.Misc.UltraGroupBox grpVariables;
        private Infragistics.Win.Misc.UltraLabel lblDescription;
        private Infragistics.Win.Misc.UltraLabel lblPathVariables;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraButton btnCancel;

        /// <summary>
        /// InitializeComponent must run first so the grid and text boxes exist. m_appType must be
        /// set before Initialize, because CreateDataSet reads it for the EXEFILENAME row.
        /// </summary>
        internal FrmPathBrowser( DataHandling.SEApplicationType appType, string sInitialPath )
        {            
            InitializeComponent();
            m_appType = appType;
            Initialize();
            // This runs last because TextChanged is already wired and uses m_appType, so the
            // preview fills in as soon as the form is built.
            txtPath.Text = sInitialPath;
        }

        //********************************************
        //
        private void Initialize()
		{
            // The order matters: binding needs the filled data set, and FormatGrid looks up
            // columns of the bound band by name.
            CreateDataSet();
            BindDataSet();
            FormatGrid();
		}        

        //********************************************
        //
        private void CreateDataSet()
        {            
            m_ds = new DataSets.DSVariables();

            //
            // Add application data variable first...
            //
            DataSets.DSVariables.T_VariableRow newVarSpecificRow = m_ds.T_Variable.NewT_VariableRow();
            // The ID is stored in percent-wrapped form, so what the grid shows is the exact token
            // inserted into the path.
            newVarSpecificRow.C_ID = DataHandling.Helper.GetPathVariableWithPercentSigns( DataHandling.enPathVariable.SPEXECAPPDATA );
            newVarSpecificRow.C_Value = DataHandling.Helper.SpeechExecAppDataFolder;
            m_ds.T_Variable.AddT_VariableRow( newVarSpecificRow );

            DataSets.DSVariables.T_VariableRow newVarTempRow = m_ds.T_Variable.NewT_VariableRow();
            newVarTempRow.C_ID = DataHandling.Helper.GetPathVariableWithPercentSigns( DataHandling.enPathVariable.TEMP );
            newVarTempRow.C_Value = System.IO.Path.GetTempPath();
            m_ds.T_Variable.AddT_VariableRow( newVarTempRow );

            DataSets.DSVariables.T_VariableRow newVarExeFileForFolders = m_ds.T_Variable.NewT_VariableRow();
            newVarExeFileForFolders.C_ID = DataHandling.Helper.GetPathVariableWithPercentSigns( DataHandling.enPathVariable.EXEFILENAME );
            // The application type name is used as the shown value of EXEFILENAME.
            newVarExeFileForFolders.C_Value = m_appType.ToString();
            m_ds.T_Variable.AddT_VariableRow( newVarExeFileForFolders );            

            // Marks the three rows as unchanged so they count as loaded data, not pending
            // additions.
            m_ds.AcceptChanges();
        }
               
        //********************************************************************
        //
        private void BindDataSet()
        {
            griVariables.DataSource = m_ds;
            griVariables.DataMember = m_ds.T_Variable.TableName;
        }

        //***************************************
        //
        private void FormatGrid()
        {            
            // The template is copied first, so the column settings below override it.
            TemplateForms.TemplateFormWrapper.I.CopyGridTemplate( griVariables );
            griVariables.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn ;

            Infragistics.Win.UltraWinGrid.UltraGridColumn gcVariable = griVariables.DisplayLayout.Bands[0].Columns[m_ds.T_Variable.C_IDColumn.ColumnName];
            gcVariable.Header.Caption = SELogToolStrings.COL_VARIABLE_NAME;
            gcVariable.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            // Button style is what raises ClickCellButton, and ActivateOnly keeps the cell from
            // being edited.
            gcVariable.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;                        
            gcVariable.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            gcVariable.MinWidth = 150;

            Infragistics.Win.UltraWinGrid.UltraGridColumn gcVariableValue = griVariables.DisplayLayout.Bands[0].Columns[m_ds.T_Variable.C_ValueColumn.ColumnName];
            gcVariableValue.Header.Caption = SELogToolStrings.COL_VARIABLE_VALUE;
            gcVariableValue.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
        }

        //*****************************************************************
        //
        //
        private void AddSelectedVariable( Infragistics.Win.UltraWinGrid.UltraGridRow row )
        {
            // A null row is ignored.
            if (row == null) return;

            string strVariable = "";
            // Finds the ID cell by comparing keys case-insensitively. If none matches, strVariable
            // stays empty.
            foreach( Infragistics.Win.UltraWinGrid.UltraGridCell cell in row.Cells)
            {
                // Find variable name...
                if (cell != null && cell.Column.Key.Trim().ToLower() == m_ds.T_Variable.C_IDColumn.ColumnName.Trim().ToLower())
                {
                    strVariable = cell.Text;
                    break;
                }
            }            

            // Lowercases and strips the surrounding percent signs before mapping to the enum; for
            // example "%TEMP%" becomes "temp".
            string strVariableName = (strVariable == null ? "" : strVariable.Trim().ToLower()).TrimStart( new char[] { '%' } ).TrimEnd( new char[] { '%' } );
            DataHandling.enPathVariable pathVariable = DataHandling.Helper.GetPathVariableEnumFromString( strVariableName );
            // Any enum value other than the three listed cases leaves txtPath unchanged.
            switch(pathVariable)
            {
                // These variables stand for a root folder, so they replace the whole path instead
                // of being appended.
                case DataHandling.enPathVariable.SPEXECAPPDATA:
                case DataHandling.enPathVariable.TEMP:
                {                   
                    //
                    // Just replace path with specific variable...
                    //
                    txtPath.Text = strVariable;                                        
                    break;
                }
                // Appends the variable as a file name. For example, "C:\Logs\" becomes "C:\Logs\"
                // plus the cell text plus ".log". Nothing is added between them, so the text
                // should already end with a separator.
                case DataHandling.enPathVariable.EXEFILENAME:
                {                    
                    //
                    // Update Textbox value...
                    //
                    txtPath.Text += strVariable + ".log";                    
                    break;
                }
            }
        }        

        //******************************************************************
        //
        private void FrmPathBrowser_Shown(object sender, EventArgs e)
        {
            //
            // Move focus to end of text without selecting text            
            //            
            txtPath.SelectionStart = txtPath.Text.Length;
            // Shown fires after the constructor has set the text, so the caret lands after the
            // initial path.
            txtPath.SelectionLength = 0;            
        }        
        
        //**************************************************************************
        //
        private void linkClearPath_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            txtPath.Text = "";
        }

        //*************************************************************
        //
        private void txtPath_TextChanged( object sender, EventArgs e )
        {
            // Empty text clears the preview without calling ResolvePath.
            if (!string.IsNullOrEmpty(txtPath.Text))
            {
                string txt = txtPath.Text;
                int iIdx = 0;                
                // Drops anything typed before a %temp% or %spexecappdata% token, so the token
                // starts the path. For example, "C:\x\%TEMP%\a.log" becomes "%TEMP%\a.log". The
                // test is "> 0", so a token already at index 0, or an absent one (-1), leaves the
                // text as is. Setting Text re-enters this handler, and on that pass the token is
                // at 0, so the recursion stops after one level.
                if ((iIdx = txt.ToLower().IndexOf( "%" + DataHandling.enPathVariable.TEMP.ToString().ToLower() + "%" )) > 0)
                {
                    txtPath.Text = txt.Remove( 0, iIdx );
                }
                else if ((iIdx = txt.ToLower().IndexOf( "%" + DataHandling.enPathVariable.SPEXECAPPDATA.ToString().ToLower() + "%" )) > 0)
                {
                    txtPath.Text = txt.Remove( 0, iIdx );
                }
              
                // Resolved only after the trimming above, so the preview matches the final text.
                txtResolvedPath.Text = DataHandling.Helper.ResolvePath( txtPath.Text, m_appType );
            }
            else
                txtResolvedPath.Text = "";
        }

        //*****************************************************
        //
        private void btnBrowse_Click( object sender, EventArgs e )
        {            
            // Created lazily on the first click.
            if (m_dlg == null)
            {
                m_dlg = new SpeechExec.Core.UI.WinForms.Dialogs.FolderSelectDialog();
                m_dlg.Title = SELogToolStrings.TEXT_SELECT_FOLDER_FOR_LOG_FILES;
            }

            // Seeds the start folder with the resolved path if it is a directory. Otherwise it
            // uses its parent, which covers a path ending in a file name. If neither exists, the
            // dialog keeps its current InitialDirectory.
            string strResolvedPath = DataHandling.Helper.ResolvePath( (txtPath.Text == null ? "" : txtPath.Text), m_appType );
            if (DataHandling.Helper.DirectoryExists( strResolvedPath ))
            {
                m_dlg.InitialDirectory = strResolvedPath;
            }
            else
            {
                strResolvedPath = DataHandling.Helper.GetDirectoryName( strResolvedPath );
                if (DataHandling.Helper.DirectoryExists( strResolvedPath ))
                    m_dlg.InitialDirectory = strResolvedPath;
            }
                        
            // Here ShowDialog returns a bool, true when a folder was chosen.
            if (m_dlg.ShowDialog( this ))
            {
                //
                // Create full path with file name and extension
                //
                try
                {
                    // Replaces the whole text with the chosen folder plus the EXEFILENAME variable
                    // plus ".log". Any exception from building the path is shown to the user, and
                    // the text is left unchanged.
                    txtPath.Text = Path.Combine( m_dlg.SelectedPath, (DataHandling.Helper.GetPathVariableWithPercentSigns( DataHandling.enPathVariable.EXEFILENAME ) + ".log") );
                }
                catch (Exception err)
                {
                    MessageBox.Show( this, err.Message, SELogToolStrings.TEXT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
        }

        //******************************************************************************************************
        //
        private void griVariables_ClickCellButton( object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e )
        {
            AddSelectedVariable( e.Cell.Row );
        }

        //**************************************************************
        //
        private void griVariables_MouseDoubleClick( object sender, MouseEventArgs e )
        {            
            try
            {
                // Only left double-clicks are handled. A null event argument is let through.
                if (e != null && e.Button != MouseButtons.Left)
                {
                    return;
                }

                Infragistics.Win.UltraWinGrid.Selected selectedRows = griVariables.Selected;
                // Acts only when exactly one row is selected; zero or several selected rows do
                // nothing.
                if ( selectedRows == null || selectedRows.Rows.Count != 1)
                {
                    return;
                }

                Infragistics.Win.UltraWinGrid.UltraGridRow row = selectedRows.Rows[0];
                if (row == null) 
                    return;
                
                AddSelectedVariable( row );
            }
            catch {}
        }

        //*******************************************************
        //
        private void btnOK_Click(object sender, EventArgs e)
        {
            string strPath = txtPath.Text;
            if (strPath == null)
                strPath = "";
            // A trailing backslash means only a folder was given, so the default file name is
            // appended. Setting Text also refreshes the preview.
            if (strPath.EndsWith(@"\"))
            {
                strPath += DataHandling.Helper.GetPathVariableWithPercentSigns(DataHandling.enPathVariable.EXEFILENAME) + ".log";
                txtPath.Text = strPath;
            }

            //
            // Check path before closing...
            //
            string strResolvedPath = DataHandling.Helper.ResolvePath( strPath, m_appType );
            // The check runs on the resolved form, since the raw text may still contain variables.
            // On failure the dialog stays open.
            if (!DataHandling.Helper.IsValidPath( strResolvedPath ))
            {
                MessageBox.Show( this, string.Format( SELogToolStrings.MESSAGE_TEXT_INVALID_PATH, strResolvedPath ), 
                                 SELogToolStrings.TEXT_ERROR, 
                                 MessageBoxButtons.OK, 
                                 MessageBoxIcon.Error );
                return;
            }

            // DialogResult becomes OK only here, after the path has passed validation.
            DialogResult = DialogResult.OK;
            Close();
        }        

        //***********************************************************
        //
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is not set here; btnCancel carries DialogResult.Cancel from
            // InitializeComponent.
            Close();
        }        

        //**********************************
        //
        internal string SelectedPath
        {
            // Returns the unresolved text, which may still contain percent-wrapped variables.
            get { return txtPath.Text; }
        }

        //**********************************
        //
        protected override void Dispose( bool disposing )
        {
            // components holds designer-created components; the controls themselves are disposed
            // by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        //**********************************
        //
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FrmPathBrowser ) );
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.linkClearPath = new System.Windows.Forms.LinkLabel();
            this.lblResolvedPath = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.griVariables = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblPathResolvedNote = new System.Windows.Forms.Label();
            this.txtResolvedPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnBrowse = new Infragistics.Win.Misc.UltraButton();
            this.grpVariables = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblPathVariables = new Infragistics.Win.Misc.UltraLabel();
            this.lblDescription = new Infragistics.Win.Misc.UltraLabel();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.griVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResolvedPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpVariables)).BeginInit();
            this.grpVariables.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkClearPath
            // 
            resources.ApplyResources( this.linkClearPath, "linkClearPath" );
            this.linkClearPath.Name = "linkClearPath";
            this.linkClearPath.TabStop = true;
            this.linkClearPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.linkClearPath_LinkClicked );
            // 
            // lblResolvedPath
            // 
            resources.ApplyResources( this.lblResolvedPath, "lblResolvedPath" );
            this.lblResolvedPath.Name = "lblResolvedPath";
            // 
            // lblPath
            // 
            resources.ApplyResources( this.lblPath, "lblPath" );
            this.lblPath.Name = "lblPath";
            // 
            // griVariables
            // 
            resources.ApplyResources( this.griVariables, "griVariables" );
            appearance13.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.griVariables.DisplayLayout.GroupByBox.Appearance = appearance13;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griVariables.DisplayLayout.GroupByBox.BandLabelAppearance = appearance14;
            this.griVariables.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.griVariables.DisplayLayout.GroupByBox.Hidden = true;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance15.BackColor2 = System.Drawing.SystemColors.Control;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.griVariables.DisplayLayout.GroupByBox.PromptAppearance = appearance15;
            appearance16.BackColor = System.Drawing.SystemColors.Window;
            appearance16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.griVariables.DisplayLayout.Override.ActiveCellAppearance = appearance16;
            appearance17.BackColor = System.Drawing.SystemColors.Highlight;
            appearance17.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.griVariables.DisplayLayout.Override.ActiveRowAppearance = appearance17;
            this.griVariables.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.griVariables.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            this.griVariables.DisplayLayout.Override.CardAreaAppearance = appearance18;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            appearance19.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.griVariables.DisplayLayout.Override.CellAppearance = appearance19;
            this.griVariables.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.griVariables.DisplayLayout.Override.CellPadding = 0;
            appearance20.BackColor = System.Drawing.SystemColors.Control;
            appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance20.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance20.BorderColor = System.Drawing.SystemColors.Window;
            this.griVariables.DisplayLayout.Override.GroupByRowAppearance = appearance20;
            resources.ApplyResources( appearance25, "appearance25" );
            this.griVariables.DisplayLayout.Override.HeaderAppearance = appearance25;
            this.griVariables.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.griVariables.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            this.griVariables.DisplayLayout.Override.RowAppearance = appearance21;
            this.griVariables.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.SystemColors.ControlLight;
            this.griVariables.DisplayLayout.Override.TemplateAddRowAppearance = appearance22;
            this.griVariables.Name = "griVariables";
            this.griVariables.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler( this.griVariables_ClickCellButton );
            this.griVariables.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.griVariables_MouseDoubleClick );
            // 
            // lblPathResolvedNote
            // 
            resources.ApplyResources( this.lblPathResolvedNote, "lblPathResolvedNote" );
            this.lblPathResolvedNote.Name = "lblPathResolvedNote";
            // 
            // txtResolvedPath
            // 
            resources.ApplyResources( this.txtResolvedPath, "txtResolvedPath" );
            appearance28.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance28.TextTrimming = Infragistics.Win.TextTrimming.EllipsisPathWithLineLimit;
            resources.ApplyResources( appearance28, "appearance28" );
            this.txtResolvedPath.Appearance = appearance28;
            this.txtResolvedPath.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtResolvedPath.Name = "txtResolvedPath";
            this.txtResolvedPath.ReadOnly = true;
            // 
            // txtPath
            // 
            resources.ApplyResources( this.txtPath, "txtPath" );
            appearance29.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance29.TextTrimming = Infragistics.Win.TextTrimming.EllipsisPathWithLineLimit;
            resources.ApplyResources( appearance29, "appearance29" );
            this.txtPath.Appearance = appearance29;
            this.txtPath.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtPath.Name = "txtPath";
            this.txtPath.TextChanged += new System.EventHandler( this.txtPath_TextChanged );
            // 
            // btnBrowse
            // 
            resources.ApplyResources( this.btnBrowse, "btnBrowse" );
            appearance1.Image = global::SpeechExecLogTool.Properties.Resources.browse_for_folder_normal_20x20;
            this.btnBrowse.Appearance = appearance1;
            this.btnBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            appearance2.Image = global::SpeechExecLogTool.Properties.Resources.browse_for_folder_hottrack_20x20;
            this.btnBrowse.HotTrackAppearance = appearance2;
            this.btnBrowse.ImageSize = new System.Drawing.Size( 20, 20 );
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ShowFocusRect = false;
            this.btnBrowse.ShowOutline = false;
            this.btnBrowse.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowse.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnBrowse.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnBrowse.Click += new System.EventHandler( this.btnBrowse_Click );
            // 
            // grpVariables
            // 
            resources.ApplyResources( this.grpVariables, "grpVariables" );
            this.grpVariables.Controls.Add( this.lblPathVariables );
            this.grpVariables.Controls.Add( this.lblDescription );
            this.grpVariables.Controls.Add( this.griVariables );
            resources.ApplyResources( appearance6.FontData, "appearance6.FontData" );
            this.grpVariables.HeaderAppearance = appearance6;
            this.grpVariables.Name = "grpVariables";
            this.grpVariables.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblPathVariables
            // 
            resources.ApplyResources( this.lblPathVariables, "lblPathVariables" );
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblPathVariables.Appearance = appearance3;
            this.lblPathVariables.Name = "lblPathVariables";
            // 
            // lblDescription
            // 
            resources.ApplyResources( this.lblDescription, "lblDescription" );
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblDescription.Appearance = appearance4;
            this.lblDescription.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.lblDescription.Name = "lblDescription";
            // 
            // btnOK
            // 
            resources.ApplyResources( this.btnOK, "btnOK" );
            this.btnOK.Name = "btnOK";
            this.btnOK.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnOK.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnOK.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // btnCancel
            // 
            resources.ApplyResources( this.btnCancel, "btnCancel" );
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.btnCancel.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnCancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // FrmPathBrowser
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnOK );
            this.Controls.Add( this.grpVariables );
            this.Controls.Add( this.btnBrowse );
            this.Controls.Add( this.txtPath );
            this.Controls.Add( this.txtResolvedPath );
            this.Controls.Add( this.linkClearPath );
            this.Controls.Add( this.lblResolvedPath );
            this.Controls.Add( this.lblPath );
            this.Controls.Add( this.lblPathResolvedNote );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPathBrowser";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler( this.FrmPathBrowser_Shown );
            ((System.ComponentModel.ISupportInitialize)(this.griVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResolvedPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpVariables)).EndInit();
            this.grpVariables.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
