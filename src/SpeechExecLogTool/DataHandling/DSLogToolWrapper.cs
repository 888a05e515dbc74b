using System;
using System.Collections.Generic;
using SpeechExecLogTool.DataSets;
using SpeechExecLogTool.Resources;

namespace SpeechExecLogTool.DataHandling {

    /// <summary>
    /// Loads the log component data sets shown in the grids.
    /// </summary>
    public static class DSLogToolWrapper {

        /// <summary>
        /// Loads the log configuration of an application from its LogConfigFile.
        /// </summary>
        /// <param name="appLogInfo">Log settings of the application</param>
        /// <returns>The data set; empty when the settings or the file are missing</returns>
        public static DSLogTool LoadDataSet(SEAppLogInfo appLogInfo) {

            DSLogTool ds = new DSLogTool();

            if (appLogInfo != null && Helper.FileExists(appLogInfo.LogConfigFile))
                ds.ReadXml(appLogInfo.LogConfigFile);

            return ds;
        }

        /// <summary>
        /// Builds the driver data set: one T_Components row per driver component and one
        /// T_SubComponents row per sub-component, read from its INI file (level Off when not
        /// set). A component row shows the common level of its sub-components, or
        /// TEXT_MULTIPLE_SELECTIONS, and their common folder, or TEXT_MULTIPLE_PATH_SELECTIONS.
        /// </summary>
        /// <param name="driverLogComponents">Component name -> sub-component name -> INI file</param>
        /// <returns>The data set</returns>
        public static DSLogTool LoadDataSet(Dictionary<String, Dictionary<String, String>> driverLogComponents) {

            DSLogTool ds = new DSLogTool();

            if (driverLogComponents == null)
                return ds;

            foreach (KeyValuePair<String, Dictionary<String, String>> component in driverLogComponents) {

                DSLogTool.T_ComponentsRow componentRow = ds.T_Components.NewT_ComponentsRow();
                componentRow.C_ComponentName = component.Key;
                componentRow.C_LogLevel = enLogLevel.Off.ToString();
                componentRow.C_LogFilePath = "";
                ds.T_Components.AddT_ComponentsRow(componentRow);

                String commonLogLevel = null;
                String commonFolder = null;
                Boolean logLevelsDiffer = false;
                Boolean foldersDiffer = false;

                foreach (KeyValuePair<String, String> subComponent in component.Value) {

                    String logLevel = (LogComponentHelper.GetLogLevelFromString(DriverIniHelper.GetLogLevel(subComponent.Value), enLogLevel.Off) == enLogLevel.On) ?
                        enLogLevel.On.ToString() : enLogLevel.Off.ToString();
                    String logFilePath = DriverIniHelper.GetLogFile(subComponent.Value) ?? "";

                    DSLogTool.T_SubComponentsRow subComponentRow = ds.T_SubComponents.NewT_SubComponentsRow();
                    subComponentRow.C_ParentComponentName = component.Key;
                    subComponentRow.C_ComponentName = subComponent.Key;
                    subComponentRow.C_LogLevel = logLevel;
                    subComponentRow.C_LogFilePath = logFilePath;
                    subComponentRow.C_Locked = false;
                    ds.T_SubComponents.AddT_SubComponentsRow(subComponentRow);

                    if (commonLogLevel == null)
                        commonLogLevel = logLevel;
                    else if (commonLogLevel != logLevel)
                        logLevelsDiffer = true;

                    // children without a path take no part in the common folder
                    if (logFilePath.Length > 0) {
                        String folder = Helper.GetDirectoryName(logFilePath);
                        if (commonFolder == null)
                            commonFolder = folder;
                        else if (!String.Equals(commonFolder.Trim(), folder.Trim(), StringComparison.OrdinalIgnoreCase))
                            foldersDiffer = true;
                    }
                }

                if (logLevelsDiffer)
                    componentRow.C_LogLevel = SELogToolStrings.TEXT_MULTIPLE_SELECTIONS;
                else if (commonLogLevel != null)
                    componentRow.C_LogLevel = commonLogLevel;

                if (foldersDiffer)
                    componentRow.C_LogFilePath = SELogToolStrings.TEXT_MULTIPLE_PATH_SELECTIONS;
                else if (commonFolder != null)
                    componentRow.C_LogFilePath = commonFolder;
            }

            return ds;
        }
    }
}
