using System;
using System.Windows.Forms;

namespace SpeechExecLogTool {

    /// <summary>
    /// Shows message boxes owned by a window.
    /// </summary>
    internal class MessageBoxDisplayer {

        private readonly IWin32Window m_owner;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Owner of the message boxes</param>
        internal MessageBoxDisplayer(IWin32Window owner) {
            this.m_owner = owner;
        }

        /// <summary>
        /// Shows a message box.
        /// </summary>
        /// <returns>The button the user pressed</returns>
        internal DialogResult ShowMessageBox(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon) {

            return MessageBox.Show(this.m_owner, text, caption, buttons, icon);
        }
    }
}
