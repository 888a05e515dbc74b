using System;

namespace SpeechExecLogTool.DataHandling {

    /// <summary>
    /// The SpeechExec application types; each name is also the application's registry key name.
    /// </summary>
    public enum SEApplicationType {
        SEDict,
        SETrans,
        SEEDict,
        SEETrans
    }

    /// <summary>
    /// Log levels: Fatal to Debug for the SpeechExec components, Off and On for the drivers,
    /// Multiple for a parent whose children differ.
    /// </summary>
    public enum enLogLevel {
        Fatal,
        Error,
        Info,
        Debug,
        Off,
        On,
        Multiple
    }

    /// <summary>
    /// The variables a SpeechExec log file path may hold (written as %NAME%).
    /// </summary>
    public enum enPathVariable {
        SPEXECAPPDATA,
        TEMP,
        EXEFILENAME,
        /// <summary>A name that is none of the variables.</summary>
        UNKNOWN
    }

    /// <summary>
    /// Result of SetLogConfiguration; it is also the exit code of the command-line apply.
    /// </summary>
    [Flags]
    public enum ReturnCode {
        Success = 0,
        InvalidLogFilePath = 1,
        LogFilePathTooLong = 2,
        CannotCopyLogFiles = 4
    }
}
