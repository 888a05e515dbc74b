/*
 * Dialog shown once a zip package exists. The caller sets ZipFileName, which trims the path and
 * shows it. The buttons then either pass that path to SendMailWithDefaultProgramWrapper.SendMail
 * or open Explorer with the file selected. A mail attempt yields either an integer return code or
 * an exception. The code is cast to MapiReturnValue and mapped to a message, and only failure
 * cases end in an error box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win;
using SpeechExecLogTool.Extensions;
using SpeechExecLogTool.Resources;

namespace SpeechExecLogTool.Forms
{
    public partial class FrmZipSender : Form
    {
        #region constructor

        public FrmZipSender ()
        {
            InitializeComponent ();
        }

        #endregion

        #region properties
        /// <summary>
        /// Members get implicit values from 0 upward in declaration order, and the integer from
        /// SendMail is cast straight to this type, so reordering or inserting members changes which
        /// code maps to which case.
        /// </summary>
        public enum MapiReturnValue
        {
            Success,
            CanceledByUser,
            GeneralMapiFailure,
            MapiLogonFailed,
            DiskIsFull,
            InsufficientMemory,
            AccessDenied,
            UnknownError,
            TooManySessions,
            TooManyAttachment,
            TooManyRecipient,
            AttachmentNotFound,
            AttachmentOpenFailure,
            AttachmentWriteFailure,
            UnknownRecipient,
            BadRecipientType,
            NoMessages,
            InvalidMessage,
            TextTooLarge,
            InvalidSession,
            TypeNotSupported,
            RecipientAmbiguous,
            MessageInUse,
            NetworkFailure,
            InvalidEditFields,
            InvalidRecipients,
            NotSupported
        }

        public string ZipFileName
        {
            set
            {
                // Trim is called on the value, so it must not be null; the trimmed path is what
                // both mail and Explorer later use.
                _zipFileName = value.Trim ();
                txtZipFilePath.Text = _zipFileName;
            }
        }
        #endregion

        private string _zipFileName;

        private void btnEmailPackage_Click(object sender, EventArgs e)
        {
            int? mapiReturnValue = null;
            Exception sendingException = null;

            try
            {
                mapiReturnValue = SendMailWithDefaultProgramWrapper.SendMail (_zipFileName, SELogToolStrings.SPEECHEXEC_MAIL_SUBJECT);
            }
            catch(Exception _sendingException)
            {
                sendingException = _sendingException;
            }

            // Any returned code, including 0 for Success, reaches the error path; the box is
            // suppressed for Success and CanceledByUser only because the message comes back null.
            if (mapiReturnValue.HasValue || sendingException != null)
            {
                showEmailSendingError (mapiReturnValue, sendingException);
            }
        }

        private void showEmailSendingError(int? mapiReturnValue, Exception _sendingException)
        {
            string message = "An error occured while creating a new email!";

            // If building the message throws, the generic text above is still shown.
            try
            {
                message = createEmailSendingErrorMessage (mapiReturnValue, _sendingException);
            }
            catch
            {}

            if (message != null)
            {
                MessageBoxDisplayer messageBoxDisplayer = new MessageBoxDisplayer (this);
                messageBoxDisplayer.ShowMessageBox
                    (
                        message,
                        SELogToolStrings.TEXT_ERROR,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand
                    );
            }
        }

        private string createEmailSendingErrorMessage(int? mapiReturnValue, Exception _sendingException)
        {
            Func<string, string> replaceWithNewValue = (newValue => SELogToolStrings.ERROR_NEW_EMAIL_WITH_ZIP_CANNOT_BE_CREATED_MAPI_ERROR_OTHER.ReplaceSafe ("{{ERRORCODE}}", newValue));
            string result = null;

            if (mapiReturnValue.HasValue)
            {
                // Codes outside the enum's range still cast without error and fall into the
                // default branch.
                MapiReturnValue definedMapiReturnValue = (MapiReturnValue)mapiReturnValue.Value;

                switch (definedMapiReturnValue)
                {
                    case MapiReturnValue.Success:
                    case MapiReturnValue.CanceledByUser:
                        break;
                    case MapiReturnValue.GeneralMapiFailure:
                        result = SELogToolStrings.ERROR_NEW_EMAIL_WITH_ZIP_CANNOT_BE_CREATED_MAPI_ERROR_2;
                        break;
                    default:
                        // For example, a return value of 5 is InsufficientMemory, so the
                        // other-error template gets "5" for {{ERRORCODE}}.
                        result = replaceWithNewValue (mapiReturnValue.Value.ToString());
                        break;
                }
            }
            else if (_sendingException != null)
            {
                // ToString puts the exception type, message and stack trace into the template, not
                // just the message.
                result = replaceWithNewValue (_sendingException.ToString ());
            }

            return result;
        }

        private void btnOpenContainingFolder_Click(object sender, EventArgs e)
        {
            // Explorer's /select switch opens the containing folder with the file highlighted; the
            // quotes keep a path with spaces as one argument.
            Process.Start ("explorer.exe", "/select,\"" + _zipFileName + "\"");
        }
    }
}
