// Small stand-in for the folder dialog of the maker's WinForms library (not served by any
// registry), written on top of Windows Forms' FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Dialogs
{
    /// <summary>
    /// Lets the user pick a folder.
    /// </summary>
    public class FolderSelectDialog : IDisposable
    {
        private readonly FolderBrowserDialog m_dialog = new FolderBrowserDialog();

        /// <summary>Text shown above the folders.</summary>
        public string Title
        {
            get { return m_dialog.Description; }
            set { m_dialog.Description = value; }
        }

        /// <summary>Folder selected when the dialog opens.</summary>
        public string InitialDirectory
        {
            get { return m_dialog.SelectedPath; }
            set { m_dialog.SelectedPath = value; }
        }

        /// <summary>The folder the user picked.</summary>
        public string SelectedPath
        {
            get { return m_dialog.SelectedPath; }
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="owner">Owner window</param>
        /// <returns>True, if the user picked a folder</returns>
        public bool ShowDialog(IWin32Window owner)
        {
            return m_dialog.ShowDialog(owner) == DialogResult.OK;
        }

        /// <summary>
        /// Releases the dialog.
        /// </summary>
        public void Dispose()
        {
            m_dialog.Dispose();
        }
    }
}
