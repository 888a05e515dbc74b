/*
 * Holds a designer-configured grid whose display layout is copied onto other grids so they share
 * its appearance and behavior.
 */
using System.Windows.Forms;

namespace SpeechExecLogTool.Forms.TemplateForms
{
    internal partial class FrmGridTemplate : Form
    {
        internal FrmGridTemplate()
        {
            InitializeComponent();
        }

        internal void CopyGridTemplate(Infragistics.Win.UltraWinGrid.UltraGridLayout dest)
        {
            dest.CopyFrom (gridTemplate.DisplayLayout);
        }
    }
}
