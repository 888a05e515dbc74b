using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace SpeechExecLogTool.DataHandling {

    /// <summary>
    /// Gives the log settings of the installed SpeechExec applications and of the drivers.
    /// </summary>
    public class LogComponentHelper {

        /// <summary>
        /// HKLM key holding one key per driver component, with one value per sub-component:
        /// its name, holding the full path of its INI file.
        /// </summary>
        private const String REGKEY_DRIVERS_ROOT = @"SOFTWARE\Zentevik Speech\Drivers";

        private static readonly LogComponentHelper m_instance = new LogComponentHelper();

        private readonly Dictionary<SEApplicationType, SEAppLogInfo> m_seAppLogInfos = new Dictionary<SEApplicationType, SEAppLogInfo>();

        private Dictionary<String, Dictionary<String, String>> m_driverLogComponents;

        private LogComponentHelper() {
        }

        /// <summary>
        /// The single instance.
        /// </summary>
        public static LogComponentHelper I {
            get { return m_instance; }
        }

        /// <summary>
        /// Gets the log settings of the specified application, read once from its registry key.
        /// </summary>
        /// <param name="appType">Application type</param>
        /// <returns>Its log settings, or null when it is not installed</returns>
        public SEAppLogInfo GetSEAppLogInfoForAppType(SEApplicationType appType) {

            SEAppLogInfo appLogInfo;
            if (!this.m_seAppLogInfos.TryGetValue(appType, out appLogInfo)) {

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SysInfo.REGKEY_SPEECHEXEC_ROOT + appType.ToString())) {
                    if (key == null)
                        return null;

                    appLogInfo = new SEAppLogInfo(appType, key.GetValue("LogFilePath", "") as String, key.GetValue("LogConfigFile", "") as String);
                }

                this.m_seAppLogInfos[appType] = appLogInfo;
            }

            return appLogInfo;
        }

        /// <summary>
        /// The driver components, read once from the registry: component name -> sub-component
        /// name -> full path of the sub-component's INI file. Names compare case-insensitively.
        /// </summary>
        public Dictionary<String, Dictionary<String, String>> DriverLogComponents {

            get {
                if (this.m_driverLogComponents == null) {

                    Dictionary<String, Dictionary<String, String>> components = new Dictionary<String, Dictionary<String, String>>(StringComparer.OrdinalIgnoreCase);

                    using (RegistryKey driversKey = Registry.LocalMachine.OpenSubKey(REGKEY_DRIVERS_ROOT)) {
                        if (driversKey != null) {
                            foreach (String componentName in driversKey.GetSubKeyNames()) {

                                Dictionary<String, String> subComponents = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);

                                using (RegistryKey componentKey = driversKey.OpenSubKey(componentName)) {
                                    if (componentKey != null) {
                                        foreach (String subComponentName in componentKey.GetValueNames()) {
                                            subComponents[subComponentName] = componentKey.GetValue(subComponentName) as String;
                                        }
                                    }
                                }

                                components[componentName] = subComponents;
                            }
                        }
                    }

                    this.m_driverLogComponents = components;
                }

                return this.m_driverLogComponents;
            }
        }

        /// <summary>
        /// Collects the log files of an application: the files in the folder of its resolved log
        /// file path whose names match the path's file name, %EXEFILENAME% standing for any name,
        /// rolled-over files (e.g. SEDict.log.1) included.
        /// </summary>
        /// <param name="appLogInfo">Log settings of the application</param>
        /// <returns>Full paths of the found files; empty for null settings</returns>
        public StringCollection CollectLogFiles(SEAppLogInfo appLogInfo) {

            StringCollection logFiles = new StringCollection();

            if (appLogInfo == null)
                return logFiles;

            String folder = Helper.GetDirectoryName(Helper.ResolvePath(appLogInfo.LogFilePath, appLogInfo.AppType));
            if (!Helper.DirectoryExists(folder))
                return logFiles;

            // The file name is resolved with %EXEFILENAME% kept as a wildcard, then turned into a
            // pattern that also takes a ".<number>" suffix.
            String exeFileNameVariable = Helper.GetPathVariableWithPercentSigns(enPathVariable.EXEFILENAME);
            String fileName = Helper.GetFileName(appLogInfo.LogFilePath);
            String[] fileNameParts = Regex.Split(fileName, Regex.Escape(exeFileNameVariable), RegexOptions.IgnoreCase);
            for (Int32 i = 0; i < fileNameParts.Length; i++) {
                fileNameParts[i] = Regex.Escape(Helper.ResolvePath(fileNameParts[i], appLogInfo.AppType));
            }
            Regex fileNamePattern = new Regex("^" + String.Join(".*", fileNameParts) + @"(\.\d+)?$", RegexOptions.IgnoreCase);

            foreach (String file in Helper.GetFilesFromFolder(folder, "*")) {
                if (fileNamePattern.IsMatch(Helper.GetFileName(file)))
                    logFiles.Add(file);
            }

            return logFiles;
        }

        /// <summary>
        /// Gets the log level named by a text, compared case-insensitively.
        /// </summary>
        /// <param name="text">Name of the log level</param>
        /// <param name="fallback">Level returned for a text that names no level</param>
        /// <returns>The named log level, or the fallback</returns>
        public static enLogLevel GetLogLevelFromString(String text, enLogLevel fallback) {

            enLogLevel logLevel;
            return Helper.TryGetEnumByName(text, out logLevel) ? logLevel : fallback;
        }
    }
}
