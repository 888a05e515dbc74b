using System;

namespace SpeechExecLogTool.DataHandling {

    /// <summary>
    /// A file to send: its full path and the folder name it gets inside the zip package.
    /// </summary>
    public class LogFileInfo {

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="filePath">Full path of the file</param>
        /// <param name="folderName">Folder name inside the zip package, "" for none</param>
        public LogFileInfo(String filePath, String folderName) {
            this.FilePath = filePath;
            this.FolderName = folderName;
        }

        /// <summary>
        /// Full path of the file.
        /// </summary>
        public String FilePath { get; private set; }

        /// <summary>
        /// Folder name inside the zip package, "" for none.
        /// </summary>
        public String FolderName { get; private set; }
    }
}
