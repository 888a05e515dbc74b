using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using SpeechExecLogTool.DataHandling;
using SpeechExecLogTool.DataSets;
using SpeechExecLogTool.DragonSettings.DragonOfflineBackup;
using SpeechExecLogTool.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace SpeechExecLogTool {

    /// <summary>
    /// Entry point of the SpeechExec Log Tool and the actions that need administrator rights.
    /// </summary>
    internal static class SpeechExecLogTool {

        /// <summary>
        /// Starts the tool.
        /// No argument: the main window. "-hidden": load, apply with diagnostics off, quit.
        /// "-licres": licence reset. "-dragonofflinebackup &lt;AppType&gt; &lt;days&gt; ...": Dragon
        /// backup days per application type. "&lt;AppType&gt; &lt;True|False&gt; &lt;log file path&gt;
        /// &lt;SE data set xml&gt; &lt;driver data set xml&gt;": applies the log configuration.
        /// </summary>
        /// <param name="args">Command-line arguments</param>
        /// <returns>The ReturnCode of the command-line apply; 0 otherwise</returns>
        [STAThread]
        static Int32 Main(String[] args) {

            if (args.Length == 0) {
                Application.EnableVisualStyles();
                new FrmSpeechExecLogToolMain().ActivateForm(true);
            }
            else if (String.Equals(args[0], "-hidden", StringComparison.OrdinalIgnoreCase)) {
                new FrmSpeechExecLogToolMain().ActivateForm(false);
            }
            else if (String.Equals(args[0], "-licres", StringComparison.OrdinalIgnoreCase)) {
                FlexTsr();
            }
            else if (String.Equals(args[0], "-dragonofflinebackup", StringComparison.OrdinalIgnoreCase)) {
                // one application type and day count per pair
                for (Int32 i = 1; i + 1 < args.Length; i += 2) {
                    DSDragonOfflineBackupWrapper.SaveToRegistry(args[i], Int32.Parse(args[i + 1]));
                }
            }
            else if (args.Length == 5) {
                return (Int32)SetLogConfiguration(Helper.GetAppTypeFromString(args[0]), Boolean.Parse(args[1]), args[2], args[3], args[4]);
            }

            return 0;
        }

        /// <summary>
        /// Applies the log configuration of an application and of the drivers.
        /// </summary>
        /// <param name="appType">Application type</param>
        /// <param name="diagnostics">Diagnostics on or off</param>
        /// <param name="logFilePath">Log file path of the application, may hold path variables</param>
        /// <param name="seXml">DSLogTool file that becomes the application's LogConfigFile</param>
        /// <param name="driverXml">DSLogTool file with the driver levels and paths</param>
        /// <returns>LogFilePathTooLong or InvalidLogFilePath (nothing applied), otherwise
        /// Success, with CannotCopyLogFiles when the configuration file or a driver INI file could
        /// not be written</returns>
        internal static ReturnCode SetLogConfiguration(SEApplicationType appType, Boolean diagnostics, String logFilePath, String seXml, String driverXml) {

            String resolvedPath = Helper.ResolvePath(logFilePath, appType);

            if (resolvedPath.Length >= 260)
                return ReturnCode.LogFilePathTooLong;

            if (!Helper.IsValidPath(resolvedPath))
                return ReturnCode.InvalidLogFilePath;

            ReturnCode returnCode = ReturnCode.Success;
            SEAppLogInfo appLogInfo = LogComponentHelper.I.GetSEAppLogInfoForAppType(appType);

            try {
                File.Copy(seXml, appLogInfo.LogConfigFile, true);
            }
            catch {
                returnCode |= ReturnCode.CannotCopyLogFiles;
            }

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SysInfo.REGKEY_SPEECHEXEC_ROOT + appType.ToString(), true)) {
                if (key != null) {
                    key.SetValue("LogFilePath", logFilePath, RegistryValueKind.String);
                    key.SetValue("Diagnostics", diagnostics ? 1 : 0, RegistryValueKind.DWord);
                }
            }

            if (appLogInfo != null)
                appLogInfo.LogFilePath = logFilePath;

            try {
                DSLogTool dsDrivers = new DSLogTool();
                dsDrivers.ReadXml(driverXml);

                foreach (DSLogTool.T_SubComponentsRow row in dsDrivers.T_SubComponents.Rows) {
                    try {
                        String iniFile = LogComponentHelper.I.DriverLogComponents[row.C_ParentComponentName][row.C_ComponentName];
                        DriverIniHelper.SetLogSettings(iniFile, row.C_LogLevel, row.C_LogFilePath);
                    }
                    catch {
                        returnCode |= ReturnCode.CannotCopyLogFiles;
                    }
                }
            }
            catch {
                returnCode |= ReturnCode.CannotCopyLogFiles;
            }

            return returnCode;
        }

        /// <summary>
        /// Resets the licences: deletes the FlexNet trusted-storage files (names holding "_tsf")
        /// in the FLEXnet folder of the common application data.
        /// </summary>
        internal static void FlexTsr() {

            String flexNetFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FLEXnet");

            if (!Directory.Exists(flexNetFolder))
                return;

            foreach (String file in Directory.GetFiles(flexNetFolder)) {
                if (Helper.GetFileName(file).IndexOf("_tsf", StringComparison.OrdinalIgnoreCase) >= 0)
                    File.Delete(file);
            }
        }
    }
}
