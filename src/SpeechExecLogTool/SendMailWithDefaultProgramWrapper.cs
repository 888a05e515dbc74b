using System;
using System.Runtime.InteropServices;
using SpeechExecLogTool.DataHandling;

namespace SpeechExecLogTool {

    /// <summary>
    /// Hands a zip package to the default mail program through Simple MAPI.
    /// </summary>
    internal static class SendMailWithDefaultProgramWrapper {

        /// <summary>Shows a logon dialog when needed.</summary>
        private const int MAPI_LOGON_UI = 0x00000001;

        /// <summary>Shows the compose dialog.</summary>
        private const int MAPI_DIALOG = 0x00000008;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }

        [DllImport("MAPI32.DLL")]
        private static extern int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// Opens the compose dialog of the default mail program with the zip package attached.
        /// </summary>
        /// <param name="zipPath">Full path of the zip package</param>
        /// <param name="subject">Subject of the mail</param>
        /// <returns>The MAPI return code (0: success)</returns>
        internal static int SendMail(String zipPath, String subject) {

            MapiFileDesc fileDesc = new MapiFileDesc();
            fileDesc.position = -1;
            fileDesc.path = zipPath;
            fileDesc.name = Helper.GetFileName(zipPath);

            IntPtr files = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MapiFileDesc)));
            try {
                Marshal.StructureToPtr(fileDesc, files, false);

                MapiMessage message = new MapiMessage();
                message.subject = subject;
                message.fileCount = 1;
                message.files = files;

                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
            }
            finally {
                // frees the strings that StructureToPtr allocated, then the array
                Marshal.DestroyStructure(files, typeof(MapiFileDesc));
                Marshal.FreeHGlobal(files);
            }
        }
    }
}
