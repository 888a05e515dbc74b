using System;
using Microsoft.Win32;

namespace SpeechExecLogTool.DataHandling {

    /// <summary>
    /// The configuration of one SpeechExec application as the registry holds it.
    /// </summary>
    public class ApplicationInfo {

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="appType">Application type</param>
        internal ApplicationInfo(SEApplicationType appType) {
            this.AppType = appType;
        }

        /// <summary>Application type.</summary>
        public SEApplicationType AppType { get; private set; }

        /// <summary>True, if the application's registry key holds its installation root SEERootDir.</summary>
        public Boolean IsInstalled { get; internal set; }

        /// <summary>Root folder of the SEE applications.</summary>
        public String SEERootDir { get; internal set; }

        /// <summary>Kind of the system configuration path.</summary>
        public String ConfigPathType { get; internal set; }

        /// <summary>System default configuration file.</summary>
        public String SysDefaultFile { get; internal set; }

        /// <summary>Dictation properties configuration file.</summary>
        public String DictConfigFile { get; internal set; }

        /// <summary>Kind of the user configuration path.</summary>
        public String UserCfgPathType { get; internal set; }

        /// <summary>User configuration file.</summary>
        public String UserCfgFile { get; internal set; }
    }

    /// <summary>
    /// Reads the installed SpeechExec applications from the registry.
    /// </summary>
    public class SysInfo {

        /// <summary>
        /// HKLM key under which each installed application has a key named after its type.
        /// </summary>
        internal const String REGKEY_SPEECHEXEC_ROOT = @"SOFTWARE\Zentevik Speech\SpeechExec\";

        private static readonly SysInfo m_instance = new SysInfo();

        private SysInfo() {
        }

        /// <summary>
        /// The single instance.
        /// </summary>
        public static SysInfo I {
            get { return m_instance; }
        }

        /// <summary>
        /// Reads the configuration of the specified application.
        /// </summary>
        /// <param name="appType">Application type</param>
        /// <returns>Its configuration; IsInstalled is false when its key or SEERootDir is missing</returns>
        public ApplicationInfo GetSpeechExecApplication(SEApplicationType appType) {

            ApplicationInfo appInfo = new ApplicationInfo(appType);

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(REGKEY_SPEECHEXEC_ROOT + appType.ToString())) {
                if (key != null) {
                    appInfo.SEERootDir = key.GetValue("SEERootDir") as String;
                    appInfo.IsInstalled = appInfo.SEERootDir != null;
                    appInfo.ConfigPathType = key.GetValue("ConfigPathType") as String;
                    appInfo.SysDefaultFile = key.GetValue("SysDefaultFile") as String;
                    appInfo.DictConfigFile = key.GetValue("DictConfigFile") as String;
                    appInfo.UserCfgPathType = key.GetValue("UserCfgPathType") as String;
                    appInfo.UserCfgFile = key.GetValue("UserCfgFile") as String;
                }
            }

            return appInfo;
        }
    }
}
