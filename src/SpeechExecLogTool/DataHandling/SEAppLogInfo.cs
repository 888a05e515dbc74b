using System;

namespace SpeechExecLogTool.DataHandling {

    /// <summary>
    /// The log settings of one installed SpeechExec application.
    /// </summary>
    public class SEAppLogInfo {

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="appType">Application type</param>
        /// <param name="logFilePath">Log file path, may hold path variables</param>
        /// <param name="logConfigFile">Full path of the application's log configuration file</param>
        public SEAppLogInfo(SEApplicationType appType, String logFilePath, String logConfigFile) {
            this.AppType = appType;
            this.LogFilePath = logFilePath;
            this.LogConfigFile = logConfigFile;
        }

        /// <summary>
        /// Application type.
        /// </summary>
        public SEApplicationType AppType { get; private set; }

        /// <summary>
        /// Log file path as entered, with its path variables unresolved.
        /// </summary>
        public String LogFilePath { get; set; }

        /// <summary>
        /// Full path of the log configuration file (a DSLogTool data set).
        /// </summary>
        public String LogConfigFile { get; private set; }
    }
}
