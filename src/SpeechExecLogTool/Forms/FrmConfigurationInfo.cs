using System.Windows.Forms;

namespace SpeechExecLogTool.Forms
{
    /// <summary>
    /// Shows the configuration paths of an application.
    /// </summary>
    internal partial class FrmConfigurationInfo : Form
    {
        internal FrmConfigurationInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text shown, one path per line.
        /// </summary>
        internal string ConfigInfo
        {
            get { return txtConfigInfo.Text; }
            set { txtConfigInfo.Text = value; }
        }
    }
}
