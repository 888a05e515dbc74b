namespace SpeechExecLogTool.Forms.TemplateForms
{
    /// <summary>
    /// Holds the one grid template form from which every grid copies its layout.
    /// </summary>
    internal class TemplateFormWrapper
    {
        private static TemplateFormWrapper m_instance;
        private readonly FrmGridTemplate m_frmGridTemplate = new FrmGridTemplate();

        internal static TemplateFormWrapper I
        {
            get
            {
                if (m_instance == null)
                    m_instance = new TemplateFormWrapper();
                return m_instance;
            }
        }

        /// <summary>
        /// Copies the template's layout to the grid.
        /// </summary>
        internal void CopyGridTemplate(Infragistics.Win.UltraWinGrid.UltraGrid grid)
        {
            m_frmGridTemplate.CopyGridTemplate(grid.DisplayLayout);
        }
    }
}
