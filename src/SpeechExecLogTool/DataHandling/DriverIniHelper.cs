using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SpeechExecLogTool.DataHandling {

    /// <summary>
    /// Reads and writes the logging settings of a driver sub-component in its INI file: the keys
    /// LogLevel (On/Off) and LogFile (full path) of the section [Logging]. All other lines of the
    /// file are kept.
    /// </summary>
    public static class DriverIniHelper {

        private const String SECTION_LOGGING = "Logging";

        private const String KEY_LOG_LEVEL = "LogLevel";

        private const String KEY_LOG_FILE = "LogFile";

        /// <summary>
        /// Reads LogLevel of the [Logging] section.
        /// </summary>
        /// <param name="iniFile">Full path of the INI file</param>
        /// <returns>The value, or null when the file, section or key is missing</returns>
        public static String GetLogLevel(String iniFile) {

            return ReadLoggingValue(iniFile, KEY_LOG_LEVEL);
        }

        /// <summary>
        /// Reads LogFile of the [Logging] section.
        /// </summary>
        /// <param name="iniFile">Full path of the INI file</param>
        /// <returns>The value, or null when the file, section or key is missing</returns>
        public static String GetLogFile(String iniFile) {

            return ReadLoggingValue(iniFile, KEY_LOG_FILE);
        }

        /// <summary>
        /// Writes LogLevel and LogFile of the [Logging] section, creating the file, section or
        /// keys when missing. Throws when the file cannot be read or written.
        /// </summary>
        /// <param name="iniFile">Full path of the INI file</param>
        /// <param name="logLevel">Log level (On/Off)</param>
        /// <param name="logFile">Full path of the log file</param>
        public static void SetLogSettings(String iniFile, String logLevel, String logFile) {

            Encoding encoding;
            List<String> lines = ReadLines(iniFile, out encoding);

            SetLoggingValue(lines, KEY_LOG_LEVEL, logLevel);
            SetLoggingValue(lines, KEY_LOG_FILE, logFile);

            File.WriteAllLines(iniFile, lines.ToArray(), encoding);
        }

        /// <summary>
        /// Checks a driver log file path: valid (see Helper.IsValidPath) and shorter than 260.
        /// </summary>
        /// <param name="name">Name of the driver sub-component</param>
        /// <param name="path">Log file path</param>
        /// <returns>True, if the path is valid</returns>
        public static Boolean IsValidDriverLogPath(String name, String path) {

            return Helper.IsValidPath(path) && path.Length < 260;
        }

        /// <summary>
        /// Reads the lines of a file; none for a missing file.
        /// </summary>
        private static List<String> ReadLines(String iniFile, out Encoding encoding) {

            List<String> lines = new List<String>();
            encoding = Encoding.Default;

            if (!File.Exists(iniFile))
                return lines;

            // The encoding found (a byte order mark, or the system's code page) is the one the
            // file is written back with.
            using (StreamReader reader = new StreamReader(iniFile, Encoding.Default, true)) {
                String line;
                while ((line = reader.ReadLine()) != null) {
                    lines.Add(line);
                }
                encoding = reader.CurrentEncoding;
            }

            return lines;
        }

        /// <summary>
        /// Reads a key of the [Logging] section.
        /// </summary>
        private static String ReadLoggingValue(String iniFile, String key) {

            Encoding encoding;
            List<String> lines = ReadLines(iniFile, out encoding);

            Int32 sectionEnd;
            Int32 keyIndex = FindLoggingKey(lines, key, out sectionEnd);

            if (keyIndex < 0)
                return null;

            String line = lines[keyIndex];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets a key of the [Logging] section in the lines, adding the section or key when missing.
        /// </summary>
        private static void SetLoggingValue(List<String> lines, String key, String value) {

            Int32 sectionEnd;
            Int32 keyIndex = FindLoggingKey(lines, key, out sectionEnd);
            String line = key + "=" + value;

            if (keyIndex >= 0) {
                lines[keyIndex] = line;
            }
            else if (sectionEnd < 0) {
                lines.Add("[" + SECTION_LOGGING + "]");
                lines.Add(line);
            }
            else {
                lines.Insert(sectionEnd, line);
            }
        }

        /// <summary>
        /// Finds a key in the [Logging] section.
        /// </summary>
        /// <param name="lines">Lines of the INI file</param>
        /// <param name="key">Key, compared case-insensitively</param>
        /// <param name="sectionEnd">Index after the section's last non-empty line; -1 without section</param>
        /// <returns>Index of the key's line, or -1</returns>
        private static Int32 FindLoggingKey(List<String> lines, String key, out Int32 sectionEnd) {

            Boolean inSection = false;
            Int32 keyIndex = -1;
            sectionEnd = -1;

            for (Int32 i = 0; i < lines.Count; i++) {

                String line = lines[i].Trim();

                if (line.StartsWith("[") && line.EndsWith("]")) {
                    inSection = String.Equals(line.Substring(1, line.Length - 2).Trim(), SECTION_LOGGING, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        sectionEnd = i + 1;
                }
                else if (inSection && line.Length > 0) {
                    sectionEnd = i + 1;

                    Int32 equalsIndex = line.IndexOf('=');
                    if (keyIndex < 0 && equalsIndex > 0 && String.Equals(line.Substring(0, equalsIndex).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        keyIndex = i;
                }
            }

            return keyIndex;
        }
    }
}
