// Stands in for a SpeechExec installation: registers the applications SEDict and SEETrans
// (configuration values, log configuration, log files) and one dictation-device driver
// (INI files), plus the Msinfo path, in the folder given as argument and under
// MONO_REGISTRY_PATH. Run with mono: Installation.exe <folder>
using System;
using System.Data;
using System.IO;
using Microsoft.Win32;

namespace Installation
{
    /// <summary>
    /// Writes the stand-in installation.
    /// </summary>
    internal static class Program
    {
        private const string SPEECHEXEC_KEY = @"SOFTWARE\Zentevik Speech\SpeechExec\";
        private const string DRIVERS_KEY = @"SOFTWARE\Zentevik Speech\Drivers\";

        private static string m_folder;

        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono Installation.exe <folder>");
                return 1;
            }
            m_folder = Path.GetFullPath(args[0]);
            string appData = Path.Combine(m_folder, "appdata", "Zentevik Speech", "SpeechExec");

            RegisterApplication("SEDict", @"%SPEXECAPPDATA%\Logs\%EXEFILENAME%.log", true);
            WriteLogFiles(Path.Combine(appData, "Logs"), "SEDict");
            RegisterApplication("SEETrans", @"%SPEXECAPPDATA%\Logs\SEETrans\%EXEFILENAME%.log", false);
            WriteLogFiles(Path.Combine(appData, "Logs", "SEETrans"), "SEETrans");
            RegisterDriver("DeviceDriver", "UsbService", "HidDriver");

            // The msinfo32 stand-in lies in stubs/bin; this program runs from stubs/Installation/bin/<configuration>/net48.
            string msinfo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "..", "..", "..", "..", "bin", "msinfo32"));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Shared Tools\Msinfo"))
                key.SetValue("Path", msinfo);
            return 0;
        }

        /// <summary>
        /// Registers one application with its configuration values and log configuration file.
        /// </summary>
        private static void RegisterApplication(string appType, string logFilePath, bool withDragon)
        {
            string root = Path.Combine(m_folder, "SpeechExec");
            string config = Path.Combine(root, "Config");
            Directory.CreateDirectory(config);
            string logConfigFile = Path.Combine(config, appType + "LogConfig.xml");
            WriteLogConfiguration(logConfigFile, withDragon);

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SPEECHEXEC_KEY + appType))
            {
                key.SetValue("SEERootDir", root);
                key.SetValue("ConfigPathType", "AllUsers");
                key.SetValue("SysDefaultFile", Path.Combine(config, "SysDefault.xml"));
                key.SetValue("DictConfigFile", Path.Combine(config, appType + ".config.xml"));
                key.SetValue("UserCfgPathType", "User");
                key.SetValue("UserCfgFile", Path.Combine(m_folder, "appdata", "Zentevik Speech", "SpeechExec", appType + ".user.xml"));
                key.SetValue("LogConfigFile", logConfigFile);
                key.SetValue("LogFilePath", logFilePath);
                key.SetValue("Diagnostics", 0, RegistryValueKind.DWord);
                if (withDragon)
                    key.SetValue("KeepPreviousRecognitionJobsForXDays", 7, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Writes a DSLogTool data set of two components with two sub-components each.
        /// </summary>
        private static void WriteLogConfiguration(string file, bool lockOne)
        {
            DataSet ds = new DataSet("DSLogTool");
            DataTable components = ds.Tables.Add("T_Components");
            components.Columns.Add("C_ComponentName");
            components.Columns.Add("C_LogLevel");
            components.Columns.Add("C_LogFilePath");
            DataTable subComponents = ds.Tables.Add("T_SubComponents");
            subComponents.Columns.Add("C_ParentComponentName");
            subComponents.Columns.Add("C_ComponentName");
            subComponents.Columns.Add("C_LogLevel");
            subComponents.Columns.Add("C_LogFilePath");
            subComponents.Columns.Add("C_Locked", typeof(bool));

            string workflowLevel = lockOne ? "Info" : "Debug";
            string audioLevel = lockOne ? "Error" : "Fatal";
            components.Rows.Add("Workflow", workflowLevel, "");
            subComponents.Rows.Add("Workflow", "Workflow.Dictation", workflowLevel, "", false);
            subComponents.Rows.Add("Workflow", "Workflow.Transcription", workflowLevel, "", false);
            components.Rows.Add("Audio", audioLevel, "");
            subComponents.Rows.Add("Audio", "Audio.Player", audioLevel, "", false);
            subComponents.Rows.Add("Audio", "Audio.Recorder", audioLevel, "", lockOne);
            ds.WriteXml(file);
        }

        /// <summary>
        /// Writes a current and a rolled-over log file of an application.
        /// </summary>
        private static void WriteLogFiles(string folder, string appType)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, appType + ".log"), "2026-01-02 10:00:00 INFO  " + appType + " started\n");
            File.WriteAllText(Path.Combine(folder, appType + ".log.1"), "2026-01-01 09:00:00 INFO  " + appType + " started\n");
        }

        /// <summary>
        /// Registers a driver component whose sub-components have INI files: the first logs, the second does not.
        /// </summary>
        private static void RegisterDriver(string component, string loggingSub, string silentSub)
        {
            string folder = Path.Combine(m_folder, "Drivers", component);
            Directory.CreateDirectory(folder);
            string loggingIni = Path.Combine(folder, loggingSub + ".ini");
            string silentIni = Path.Combine(folder, silentSub + ".ini");
            File.WriteAllText(loggingIni, "[Device]\nVendorId=0911\n\n[Logging]\nLogLevel=On\nLogFile="
                + Path.Combine(folder, "Logs", loggingSub + ".log") + "\n");
            File.WriteAllText(silentIni, "[Device]\nVendorId=0911\n\n[Logging]\nLogLevel=Off\nLogFile=\n");

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DRIVERS_KEY + component))
            {
                key.SetValue(loggingSub, loggingIni);
                key.SetValue(silentSub, silentIni);
            }
        }
    }
}
