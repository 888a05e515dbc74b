using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using SpeechExecLogTool.DataHandling;
using SpeechExecLogTool.DataSets;
using SpeechExecLogTool.Resources;
using Xunit;
using Tool = SpeechExecLogTool.SpeechExecLogTool;

namespace Tests
{
    /// <summary>
    /// The command-line apply of the elevated instance, SetLogConfiguration's return codes,
    /// and the path, log file and driver data set rules they rest on.
    /// </summary>
    public class CommandLineTests
    {
        /// <summary>
        /// The trailing backslash lets the application type be appended directly.
        /// </summary>
        private const string APP_KEY = @"SOFTWARE\Zentevik Speech\SpeechExec\";

        [Fact]
        public void CommandLineApplyWritesConfigurationRegistryAndIni()
        {
            Env.Reset();
            DSLogTool se = DSLogToolWrapper.LoadDataSet(LogComponentHelper.I.GetSEAppLogInfoForAppType(SEApplicationType.SEDict));
            Sub(se, "Workflow.Dictation").C_LogLevel = "Debug";
            string hidLog = Path.Combine(Env.Root, "HidLogs", "HidDriver.log");
            DSLogTool drivers = DSLogToolWrapper.LoadDataSet(LogComponentHelper.I.DriverLogComponents);
            DSLogTool.T_SubComponentsRow hid = Sub(drivers, "HidDriver");
            hid.C_LogLevel = "On";
            hid.C_LogFilePath = hidLog;
            string newPath = @"%TEMP%\NewLogs\%EXEFILENAME%.log";

            // The arguments are, in order: application type, diagnostics flag, log path, SE data
            // set file, driver data set file.
            int rc = Main("SEDict", "True", newPath, Save(se, "se.xml"), Save(drivers, "drivers.xml"));

            Assert.Equal(0, rc);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(APP_KEY + "SEDict"))
            {
                Assert.Equal(newPath, key.GetValue("LogFilePath"));
                Assert.Equal(1, key.GetValue("Diagnostics"));
                DSLogTool saved = new DSLogTool();
                saved.ReadXml((string)key.GetValue("LogConfigFile"));
                Assert.Equal("Debug", Sub(saved, "Workflow.Dictation").C_LogLevel);
            }
            // The helper reports the new path after the apply, so it reads the registry again.
            Assert.Equal(newPath, LogComponentHelper.I.GetSEAppLogInfoForAppType(SEApplicationType.SEDict).LogFilePath);
            string ini = LogComponentHelper.I.DriverLogComponents["DeviceDriver"]["HidDriver"];
            Assert.Equal("On", DriverIniHelper.GetLogLevel(ini));
            Assert.Equal(hidLog, DriverIniHelper.GetLogFile(ini));
            // Lines other than the log settings survive the INI rewrite.
            Assert.Contains("VendorId=0911", File.ReadAllLines(ini));
        }

        [Fact]
        public void SetLogConfigurationReturnCodes()
        {
            Env.Reset();
            string seXml = Save(DSLogToolWrapper.LoadDataSet(LogComponentHelper.I.GetSEAppLogInfoForAppType(SEApplicationType.SEETrans)), "se.xml");
            DSLogTool drivers = DSLogToolWrapper.LoadDataSet(LogComponentHelper.I.DriverLogComponents);
            Sub(drivers, "HidDriver").C_LogLevel = "On";
            string driverXml = Save(drivers, "drivers.xml");
            string ini = LogComponentHelper.I.DriverLogComponents["DeviceDriver"]["HidDriver"];
            string configFile = LogComponentHelper.I.GetSEAppLogInfoForAppType(SEApplicationType.SEDict).LogConfigFile;
            string config = File.ReadAllText(configFile);

            // an invalid path: exit code 1, nothing applied
            Assert.Equal(1, Main("SEDict", "True", @"Logs\x.log", seXml, driverXml));
            // Exit code 1 leaves the configuration file, the registry and the INI file unchanged.
            Assert.Equal(config, File.ReadAllText(configFile));
            Assert.Equal(@"%SPEXECAPPDATA%\Logs\%EXEFILENAME%.log", AppValue("SEDict", "LogFilePath"));
            Assert.Equal(0, AppValue("SEDict", "Diagnostics"));
            Assert.Equal("Off", DriverIniHelper.GetLogLevel(ini));

            // 259 characters pass, 260 are too long
            string path259 = "/" + new string('a', 254) + ".log";
            Assert.Equal(ReturnCode.LogFilePathTooLong, Tool.SetLogConfiguration(SEApplicationType.SEDict, true, path259.Insert(1, "a"), seXml, driverXml));
            // A path that is too long stops the run before Diagnostics is written.
            Assert.Equal(0, AppValue("SEDict", "Diagnostics"));
            Assert.Equal(ReturnCode.Success, Tool.SetLogConfiguration(SEApplicationType.SEDict, false, path259, seXml, driverXml));
            Assert.Equal(path259, AppValue("SEDict", "LogFilePath"));
            // On success, the configuration file becomes a copy of the SE data set file.
            Assert.Equal(File.ReadAllText(seXml), File.ReadAllText(configFile));
            Assert.Equal("On", DriverIniHelper.GetLogLevel(ini));

            // the SE xml missing: the copy fails, the registry is still written
            string newPath = @"%TEMP%\%EXEFILENAME%.log";
            // The registry is written before the copy, so it keeps the new values even when the
            // copy fails.
            Assert.Equal(ReturnCode.CannotCopyLogFiles, Tool.SetLogConfiguration(SEApplicationType.SEDict, true, newPath, Path.Combine(Env.Root, "missing.xml"), driverXml));
            Assert.Equal(newPath, AppValue("SEDict", "LogFilePath"));
            Assert.Equal(1, AppValue("SEDict", "Diagnostics"));
        }

        [Fact]
        public void ResolvePathAndIsValidPath()
        {
            Env.Reset();
            string appData = Path.Combine(Env.Install, "appdata", "Zentevik Speech", "SpeechExec");
            string temp = Path.GetTempPath().TrimEnd('/');
            Assert.Equal(appData + @"\Logs\SEETrans.log", Helper.ResolvePath(@"%SPEXECAPPDATA%\Logs\%EXEFILENAME%.log", SEApplicationType.SEETrans));
            // Variable names match regardless of case, and each expansion is inserted literally,
            // so the temp path lands after the app data folder.
            Assert.Equal(appData + @"\" + temp + @"\SEDict.log", Helper.ResolvePath(@"%SpExecAppData%\%temp%\%ExeFileName%.log", SEApplicationType.SEDict));
            // A null path resolves to an empty string.
            Assert.Equal("", Helper.ResolvePath(null, SEApplicationType.SEDict));

            // Relative paths, paths with a NUL character, folder paths ending in \ or /, and the
            // empty string are all invalid.
            Assert.False(Helper.IsValidPath(@"Logs\x.log"));
            Assert.False(Helper.IsValidPath(Env.Root + "\\a\0b.log"));
            Assert.False(Helper.IsValidPath(Path.Combine(Env.Root, "Logs") + @"\"));
            Assert.False(Helper.IsValidPath(Path.Combine(Env.Root, "Logs") + "/"));
            Assert.False(Helper.IsValidPath(""));
            Assert.True(Helper.IsValidPath(Path.Combine(Env.Root, "Logs") + @"\x.log"));
        }

        [Fact]
        public void CollectLogFilesMatchesTheFileName()
        {
            Env.Reset();
            string folder = Path.Combine(Env.Install, "appdata", "Zentevik Speech", "SpeechExec", "Logs");
            foreach (string name in new[] { "Other.log", "Other.log.12", "notes.txt", "SEDict.log.old", "SEDict.logx" })
                File.WriteAllText(Path.Combine(folder, name), "");

            // Numbered files such as .12 are collected, while .old, .logx and other extensions are
            // not.
            Assert.Equal(new[] { "Other.log", "Other.log.12", "SEDict.log", "SEDict.log.1" },
                Collect(LogComponentHelper.I.GetSEAppLogInfoForAppType(SEApplicationType.SEDict)));
            // The file name is matched regardless of case.
            Assert.Equal(new[] { "SEDict.log", "SEDict.log.1" },
                Collect(new SEAppLogInfo(SEApplicationType.SEDict, @"%spexecappdata%\Logs\sedict.LOG", "")));
            Assert.Equal(new[] { "SEETrans.log", "SEETrans.log.1" },
                Collect(LogComponentHelper.I.GetSEAppLogInfoForAppType(SEApplicationType.SEETrans)));
            // A null info yields an empty collection, not an exception.
            Assert.Empty(LogComponentHelper.I.CollectLogFiles(null));
        }

        [Fact]
        public void DriverDataSetParentShowsCommonLevelAndFolder()
        {
            Env.Reset();
            string usbIni = LogComponentHelper.I.DriverLogComponents["DeviceDriver"]["UsbService"];
            string hidIni = LogComponentHelper.I.DriverLogComponents["DeviceDriver"]["HidDriver"];
            string usbFolder = Path.Combine(Env.Install, "Drivers", "DeviceDriver", "Logs");

            // On and Off; only UsbService has a path
            AssertParent(SELogToolStrings.TEXT_MULTIPLE_SELECTIONS, usbFolder);

            DriverIniHelper.SetLogSettings(hidIni, "On", Path.Combine(Env.Root, "HidLogs", "HidDriver.log"));
            // One common level is shown, but two different folders show
            // TEXT_MULTIPLE_PATH_SELECTIONS.
            AssertParent("On", SELogToolStrings.TEXT_MULTIPLE_PATH_SELECTIONS);

            DriverIniHelper.SetLogSettings(hidIni, "Off", Path.Combine(usbFolder, "HidDriver.log"));
            DriverIniHelper.SetLogSettings(usbIni, "Off", Path.Combine(usbFolder, "UsbService.log"));
            AssertParent("Off", usbFolder);
        }

        private static void AssertParent(string level, string folder)
        {
            DSLogTool ds = DSLogToolWrapper.LoadDataSet(LogComponentHelper.I.DriverLogComponents);
            Assert.Equal(2, ds.T_SubComponents.Rows.Count);
            Assert.Equal(level, ((DSLogTool.T_ComponentsRow)ds.T_Components.Rows[0]).C_LogLevel);
            Assert.Equal(folder, ((DSLogTool.T_ComponentsRow)ds.T_Components.Rows[0]).C_LogFilePath);
        }

        private static DSLogTool.T_SubComponentsRow Sub(DSLogTool ds, string name)
        {
            return ds.T_SubComponents.Rows.Cast<DSLogTool.T_SubComponentsRow>().Single(r => r.C_ComponentName == name);
        }

        private static string[] Collect(SEAppLogInfo info)
        {
            // Sorting ordinally makes the comparison independent of the order in which files are
            // enumerated.
            return LogComponentHelper.I.CollectLogFiles(info).Cast<string>().Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        private static object AppValue(string appType, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(APP_KEY + appType))
                return key.GetValue(name);
        }

        /// <summary>
        /// Writes a data set as the main form does before an apply.
        /// </summary>
        private static string Save(DSLogTool ds, string name)
        {
            string file = Path.Combine(Env.Install, name);
            ds.WriteXml(file);
            return file;
        }

        private static int Main(params string[] args)
        {
            MethodInfo main = typeof(Tool).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                return (int)main.Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the inner exception with its stack, so failures from Main are not
                // wrapped in TargetInvocationException.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                // This line is never reached, because Throw does not return; it only lets the
                // method compile.
                throw;
            }
        }
    }
}
