namespace SpeechExecLogTool.Forms.ProgressForms
{
    /// <summary>
    /// Progress of a long operation, as reported by the worker to a progress window.
    /// </summary>
    public interface IProgressCallback
    {
        /// <summary>
        /// Starts the presentation with the range of the progress bar.
        /// </summary>
        void Begin(int minimum, int maximum);

        /// <summary>
        /// Sets the position of the progress bar.
        /// </summary>
        void StepTo(int val);

        /// <summary>
        /// Removes the dialog.
        /// </summary>
        void End();

        /// <summary>
        /// Gets whether the user has asked to abort the operation.
        /// </summary>
        bool IsAborting { get; }
    }
}
