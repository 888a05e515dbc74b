using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SpeechExecLogTool.Forms.ProgressForms;

namespace SpeechExecLogTool.DataHandling {

    /// <summary>
    /// Path, file and system helpers. The safe helpers never throw.
    /// </summary>
    public static class Helper {

        private static readonly Char[] m_separators = new Char[] { '\\', '/' };

        /// <summary>
        /// True, if the current user is in the Administrators role.
        /// </summary>
        public static Boolean IsAdmin() {

            using (WindowsIdentity identity = WindowsIdentity.GetCurrent()) {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Shows the shield icon on a button, marking an action that needs elevation.
        /// </summary>
        /// <param name="button">Button</param>
        public static void AddShieldToButton(Button button) {

            if (button == null)
                return;

            using (Bitmap shield = SystemIcons.Shield.ToBitmap()) {
                button.Image = new Bitmap(shield, SystemInformation.SmallIconSize);
            }
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        /// <summary>
        /// The folder %SPEXECAPPDATA% stands for.
        /// </summary>
        public static String SpeechExecAppDataFolder {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zentevik Speech", "SpeechExec"); }
        }

        /// <summary>
        /// Replaces the path variables, case-insensitively: %SPEXECAPPDATA%, %TEMP% (the temp
        /// folder without its trailing separator) and %EXEFILENAME% (the application type's name).
        /// </summary>
        /// <param name="path">Path that may hold variables</param>
        /// <param name="appType">Application type %EXEFILENAME% stands for</param>
        /// <returns>The resolved path; "" for null</returns>
        public static String ResolvePath(String path, SEApplicationType appType) {

            if (path == null)
                return "";

            String resolvedPath = ReplacePathVariable(path, enPathVariable.SPEXECAPPDATA, SpeechExecAppDataFolder);
            resolvedPath = ReplacePathVariable(resolvedPath, enPathVariable.TEMP, Path.GetTempPath().TrimEnd(m_separators));
            return ReplacePathVariable(resolvedPath, enPathVariable.EXEFILENAME, appType.ToString());
        }

        /// <summary>
        /// Replaces a path variable case-insensitively.
        /// </summary>
        private static String ReplacePathVariable(String path, enPathVariable variable, String value) {

            return Regex.Replace(path, Regex.Escape(GetPathVariableWithPercentSigns(variable)), match => value, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Checks that a path is rooted, holds no illegal characters and names a file.
        /// </summary>
        /// <param name="path">Path to check</param>
        /// <returns>True, if the path is valid</returns>
        public static Boolean IsValidPath(String path) {

            try {
                if (String.IsNullOrEmpty(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || !Path.IsPathRooted(path))
                    return false;

                String fileName = GetFileName(path);
                return fileName.Length > 0 && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Gets the variable's name enclosed in percent signs, e.g. "%TEMP%".
        /// </summary>
        public static String GetPathVariableWithPercentSigns(enPathVariable variable) {

            return "%" + variable.ToString() + "%";
        }

        /// <summary>
        /// Gets the path variable of a name (without percent signs), compared case-insensitively.
        /// </summary>
        /// <param name="name">Name of the variable</param>
        /// <returns>The variable, or enPathVariable.UNKNOWN</returns>
        public static enPathVariable GetPathVariableEnumFromString(String name) {

            enPathVariable variable;
            return TryGetEnumByName(name, out variable) ? variable : enPathVariable.UNKNOWN;
        }

        /// <summary>
        /// Gets the application type of a name, compared case-insensitively.
        /// </summary>
        /// <param name="name">Name of the application type</param>
        /// <returns>The application type</returns>
        /// <exception cref="ArgumentException">The name is null or names no application type</exception>
        public static SEApplicationType GetAppTypeFromString(String name) {

            SEApplicationType appType;
            if (!TryGetEnumByName(name, out appType))
                throw new ArgumentException("Unknown application type: " + name, "name");

            return appType;
        }

        /// <summary>
        /// Finds the enum member with the specified name, compared case-insensitively. Numbers
        /// name no member.
        /// </summary>
        internal static Boolean TryGetEnumByName<T>(String name, out T value) {

            foreach (T member in Enum.GetValues(typeof(T))) {
                if (String.Equals(member.ToString(), name, StringComparison.OrdinalIgnoreCase)) {
                    value = member;
                    return true;
                }
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Gets the file name of a path (after its last '\' or '/').
        /// </summary>
        /// <returns>The file name, "" for null or a path ending in a separator</returns>
        public static String GetFileName(String path) {

            if (path == null)
                return "";

            return path.Substring(path.LastIndexOfAny(m_separators) + 1);
        }

        /// <summary>
        /// Gets the folder of a path (before its last '\' or '/'; a root keeps its separator).
        /// </summary>
        /// <returns>The folder, "" for null or a path without separator</returns>
        public static String GetDirectoryName(String path) {

            if (path == null)
                return "";

            Int32 index = path.LastIndexOfAny(m_separators);
            if (index < 0)
                return "";

            // "\x.log" gives "\", "C:\x.log" gives "C:\"
            if (index == 0 || (index == 2 && path[1] == ':'))
                return path.Substring(0, index + 1);

            return path.Substring(0, index);
        }

        /// <summary>
        /// True, if the folder exists; false for null or on any error.
        /// </summary>
        public static Boolean DirectoryExists(String path) {

            try {
                return !String.IsNullOrEmpty(path) && Directory.Exists(path);
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// True, if the file exists; false for null or on any error.
        /// </summary>
        public static Boolean FileExists(String path) {

            try {
                return !String.IsNullOrEmpty(path) && File.Exists(path);
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Deletes a file; null, a missing file and errors are ignored.
        /// </summary>
        public static void DeleteFileSafe(String path) {

            try {
                if (FileExists(path))
                    File.Delete(path);
            }
            catch {
            }
        }

        /// <summary>
        /// Gets the files of a folder (not of its subfolders) that match a wildcard.
        /// </summary>
        /// <returns>Full paths of the files; an empty array on any error</returns>
        public static String[] GetFilesFromFolder(String folder, String wildcard) {

            try {
                return Directory.GetFiles(folder, wildcard);
            }
            catch {
                return new String[0];
            }
        }

        /// <summary>
        /// Zips files into a new package (an existing one is replaced). Each file is an entry
        /// "FolderName\FileName" (just FileName without folder name); open files are read too.
        /// The progress goes one step per file; when it is aborting, the zip stops and is
        /// deleted. End is always called on the progress.
        /// </summary>
        /// <param name="files">Files to zip</param>
        /// <param name="zipName">Full path of the zip package</param>
        /// <param name="progress">Progress to report to</param>
        /// <returns>True, if all files were zipped; false, if aborted</returns>
        public static Boolean ZipFiles(LogFileInfo[] files, String zipName, IProgressCallback progress) {

            Boolean aborted = false;

            try {
                progress.Begin(0, files.Length);

                using (FileStream zipStream = new FileStream(zipName, FileMode.Create))
                using (ZipArchive archive = new ZipArchive(zipStream, ZipArchiveMode.Create)) {

                    for (Int32 i = 0; i < files.Length; i++) {

                        if (progress.IsAborting) {
                            aborted = true;
                            return false;
                        }

                        String entryName = GetFileName(files[i].FilePath);
                        if (!String.IsNullOrEmpty(files[i].FolderName))
                            entryName = files[i].FolderName + "\\" + entryName;

                        using (FileStream fileStream = new FileStream(files[i].FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (Stream entryStream = archive.CreateEntry(entryName).Open()) {
                            fileStream.CopyTo(entryStream);
                        }

                        progress.StepTo(i + 1);
                    }
                }

                return true;
            }
            finally {
                // an aborted zip is not left behind
                if (aborted)
                    DeleteFileSafe(zipName);

                progress.End();
            }
        }
    }
}
