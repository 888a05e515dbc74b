using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Threading;
using System.Security.Permissions;

namespace SpeechExecLogTool.Forms.ProgressForms
{
    public partial class FrmProgressWindow : Form, IProgressCallback
    {
        #region Ctors
        public FrmProgressWindow ()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent ();
            MinimizeBox = MaximizeBox = false;
            // make the mouse cursor a "wait" cursor, which appears whenever over this form as this
            // form is only displayed if long processing is occuring
            Cursor = Cursors.WaitCursor;
            // make all child controls show the wait cursor
            foreach (Control ctl in Controls)
            {
                if (ctl != btnCancel)
                {
                    // we don't want the cancel button's cursor changed as it indicates if it's enabled or disabled
                    ctl.Cursor = Cursors.WaitCursor;
                }
            }
            // Captured while the button is at its designer size; the form grows or shrinks by
            // exactly this amount whenever the button is shown or hidden.
            _cancelButtonHeightAdjustingFactor = btnCancel.Height;
        }
        #endregion
        #region Public methods

        /// <summary>
        /// Starts the presentation and sets the maximum and minimums of the progress bar.
        /// </summary>
        public void Begin (int minimum, int maximum)
        {
            // Blocks until OnPaint has signalled the second paint. Calling this on the UI thread
            // before the form is painted would block forever, since that paint could never run.
            m_initSynchEvent.WaitOne ();

            try
            {
                // Invoke fails once the form is closed or disposed; those failures are ignored, so
                // progress calls after End do nothing.
                Invoke (new RangeInvoker (DoBegin), new object[] { minimum, maximum });
            }
            catch
            {
                // we're done presenting, probably because the operation continued too quickly
            }
        }
        /// <summary>
        /// Sets the maximum and minimums of the progress bar. Should be called BEFORE calling Begin()
        /// </summary>
        public void SetRange(int minimum, int maximum)
        {
            SetRange (minimum, maximum, true);
        }
        /// <summary>
        /// Sets the maximum and minimums of the progress bar. Should be called BEFORE calling Begin()
        /// </summary>
        public void SetRange(int minimum, int maximum, bool checkInitialization)
        {
            // Passing false skips the paint wait, so the range can be set before the form is
            // shown, from the thread that owns it.
            if (checkInitialization)
            {
                m_initSynchEvent.WaitOne ();

                try
                {
                    Invoke (new RangeInvoker (DoSetRange), new object[] { minimum, maximum });
                }
                catch
                {
                    // we're done presenting, probably because the operation continued too quickly
                }
            }
            else
            {
                if (InvokeRequired)
                {
                    try
                    {
                        Invoke (new RangeInvoker (DoSetRange), new object[] { minimum, maximum });
                    }
                    catch
                    {
                        // we're done presenting, probably because the operation continued too quickly
                    }
                }
                else
                {
                    DoSetRange (minimum, maximum);
                }
            }

        }

        /// <summary>
        /// Sets the label above the progress bar
        /// </summary>
        public void SetProgressLabel(string text)
        {
            SetProgressLabel (text, true);
        }
        /// <summary>
        /// Sets the label above the progress bar
        /// </summary>
        public void SetProgressLabel (string text, bool checkInitialization)
        {
            if (checkInitialization)
            {
                m_initSynchEvent.WaitOne ();

                // With waiting requested, a disposed form is skipped silently.
                if (!Disposing && !IsDisposed)
                {
                    try
                    {
                        Invoke (new SetLabelInvoker (DoSetText), new object[] { text });
                    }
                    catch
                    {
                        // we're probably just trying to show a text which has already been executed
                    }

                    return;
                }
            }
            else
            {
                // Only these three exceptions are ignored here; anything else raised by a direct
                // DoSetText call reaches the caller.
                try
                {
                    if (InvokeRequired)
                    {
                        try
                        {
                            Invoke (new SetLabelInvoker (DoSetText), new object[] { text });
                        }
                        catch
                        {
                            // we're done presenting, probably because the operation continued too quickly
                        }
                    }
                    else
                    {
                        DoSetText (text);
                    }
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (NullReferenceException)
                {
                }

                return;
            }

        }

        /// <summary>
        /// Increments the progress bar
        /// </summary>
        public void Increment(int val)
        {
            m_initSynchEvent.WaitOne ();

            try
            {
                Invoke (new IncrementInvoker (DoIncrement), new object[] { val });
            }
            catch
            {
                // we're done presenting, probably because the operation continued too quickly
            }
        }
        /// <summary>
        /// Sets the position of the progress bar
        /// </summary>
        public void StepTo (int val)
        {
            StepTo (val, true);
        }
        /// <summary>
        /// Sets the position of the progress bar
        /// </summary>
        public void StepTo (int val, bool checkInitialization)
        {
            // Without the wait, Invoke still needs the form's handle; before the handle exists the
            // call fails and is ignored.
            if (checkInitialization)
            {
                m_initSynchEvent.WaitOne ();
            }

            try
            {
                // A value outside Minimum..Maximum makes the bar throw; the exception comes back
                // through Invoke and is swallowed, leaving the position unchanged.
                Invoke (new StepToInvoker (DoStepTo), new object[] { val });
            }
            catch
            {
                // we're done presenting, probably because the operation continued too quickly
            }

        }
        /// <summary>
        /// Steps the progress bar to its maximum value.
        /// </summary>
        /// <remarks>
        /// Useful if you don't know the number of objects in your loop and therefore don't
        /// know when to stop, but you need to step to the end to clean up nicely.
        /// </remarks>
        public void StepToMax()
        {
            StepTo (progressBar.Maximum);
        }
        /// <summary>
        /// Starts the presentation.
        /// </summary>
        public void Begin ()
        {
            m_initSynchEvent.WaitOne ();

            try
            {
                Invoke (new MethodInvoker (DoBegin));
            }
            catch
            {
                // we're done presenting, probably because the operation continued too quickly
            }
        }

        /// <summary>
        /// Removes the dialog.
        /// </summary>
        public void End ()
        {
            End(true);
        }

        /// <summary>
        /// Removes the dialog.
        /// </summary>
        public void End(bool checkInitialization)
        {
            if (checkInitialization)
            {
                m_initSynchEvent.WaitOne();
            }

            try
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(DoEnd));
                }
                else
                {
                    DoEnd();
                }
            }
            catch
            {
                // we're done presenting, probably because the operation continued too quickly
            }
        }

        /// <summary>
        /// Gets whether the user has indicated an attempt to abort the operation
        /// </summary>
        public bool IsAborting
        {
            get
            {
                // Polls without blocking. The event is never reset, so once true this stays true
                // for the life of the form.
                return abortEvent.WaitOne (0, false);
            }
        }

        /// <summary>
        /// Gets the progress bar's value
        /// </summary>
        public int ProgressValue
        {
            get
            {
                return progressBar.Value;
            }
        }

        #endregion

        internal ProgressBarStyle ProgressBarStyle
        {
            get
            {
                return progressBar.Style;
            }
            set
            {
                progressBar.Style = value;
            }
        }

        /// <summary>
        /// Read only by DoBegin, so a change takes effect at the next Begin call.
        /// </summary>
        internal bool CancelButtonEnabled
        {
            set
            {
                m_bCancelButtonEnabled = value;
            }
        }

        internal bool CancelButtonVisible
        {
            set
            {
                if(InvokeRequired)
                {
                    Invoke(new Action<bool>(DoCancelButtonVisible), new object[] {value});
                    return;
                }
                DoCancelButtonVisible(value);
            }
        }

        private void DoCancelButtonVisible(bool visible)
        {
            // Height changes only on a real visibility change, so setting the same value twice
            // does not grow or shrink the form again. The button's own Visible reads false while
            // the form is hidden, so the state is kept in m_bCancelButtonVisible.
            if (m_bCancelButtonVisible != visible)
            {
                if(visible)
                {
                    Height += _cancelButtonHeightAdjustingFactor;
                }
                else
                {
                    Height -= _cancelButtonHeightAdjustingFactor;                        
                }
                btnCancel.Visible = m_bCancelButtonVisible = visible;
            }
        }

        #region DataMembers

        // strings for the titlebar
        private string titleRoot = "";
        /// <summary>
        /// OnClosing cancels every close until this is true; only DoEnd and WM_QUERYENDSESSION set
        /// it.
        /// </summary>
        private bool m_bCanClose;
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;
        public const int WM_QUERYENDSESSION = 0x11;
        private bool m_bCancelButtonEnabled = true;
        private bool m_bCancelButtonVisible = true;
        private int _cancelButtonHeightAdjustingFactor;
        private bool m_firstPaintOccured;
        private ManualResetEvent abortEvent = new ManualResetEvent (false);
        private ManualResetEvent m_initSynchEvent = new ManualResetEvent (false);

        #region Delegates

        // message delegates
        internal delegate void RangeInvoker (int minimum, int maximum);
        internal delegate void SetLabelInvoker (string progressLabel);
        internal delegate void IncrementInvoker (int val);
        internal delegate void StepToInvoker (int val);

        #endregion

        #endregion
        #region event handlers and delegates

        private void DoSetText (string text)
        {
            label.Text = text;
        }

        private void DoIncrement (int val)
        {
            progressBar.Increment (val);
        }

        private void DoStepTo (int val)
        {
            progressBar.Value = val;
        }

        // not using default because we need the parameters
        private void DoBegin (int minimum, int maximum)
        {
            DoBegin ();
            DoSetRange (minimum, maximum);
        }

        private void DoBegin ()
        {
            setCancelingControlsEnabled (m_bCancelButtonEnabled);
        }

        private void DoSetRange (int minimum, int maximum)
        {
            // Minimum is set before Maximum and Value last, so a new range above the old maximum
            // is accepted; minimum must not exceed maximum or setting Value throws.
            progressBar.Minimum = minimum;
            progressBar.Maximum = maximum;
            progressBar.Value = minimum;

            titleRoot = Text;
        }

        private void DoEnd ()
        {
            setCancelingControlsEnabled (false);
            // Must be true before DialogResult is set: on a modal form that assignment starts
            // closing, and OnClosing would otherwise cancel it.
            m_bCanClose = true;
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Event Handlers
        protected override void OnLoad (EventArgs e)
        {
            // no close button should be visible until the work has begun.
            ControlBox = false;

            base.OnLoad (e);
        }
        protected override void OnClosing (System.ComponentModel.CancelEventArgs e)
        {
            // cancel the closing event when needed
            e.Cancel = !m_bCanClose;

            base.OnClosing (e);
        }

        private void btnCancel_Click (object sender, EventArgs e)
        {
            AbortWork ();
        }

        protected override void WndProc (ref Message m)
        {
            // Lets a Windows logoff or shutdown close the form instead of being blocked by
            // OnClosing.
            if (m.Msg == WM_QUERYENDSESSION)
            {
                // allow the control box to close
                m_bCanClose = true;
            }

            if (m.Msg == WM_SYSCOMMAND)
            {
                // user is trying to close the Form
                if ((m.WParam.ToInt32 () & 0xFFF0) == SC_CLOSE)
                {
                    // The close box and Alt+F4 are turned into an abort request; the form itself
                    // stays open until End.
                    m_bCanClose = false;
                    AbortWork ();
                }
            }

            base.WndProc (ref m);
        }
        /// <summary>
        /// Signals that the form is ready once it has been painted after its first refresh
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint (PaintEventArgs e)
        {
            base.OnPaint (e);
            // The first paint forces a Refresh, which paints again; only that second paint sets
            // m_initSynchEvent, so waiting calls start once the form is fully drawn. The event
            // stays set afterwards.
            if (!m_firstPaintOccured)
            {
                m_firstPaintOccured = true;

                // ReSharper disable once RedundantThisQualifier
                this.Refresh ();
            }
            else
            {
                m_initSynchEvent.Set ();
            }
        }

        #endregion
        #region Private Methods
        private void AbortWork ()
        {
            // Disables cancel first so the user cannot abort twice; the worker sees the abort only
            // by polling IsAborting.
            setCancelingControlsEnabled (false);

            abortEvent.Set ();
        }
        /// <summary>
        /// Derived forms can override this to enable or disable their own cancel-related controls;
        /// it must run on the UI thread.
        /// </summary>
        protected virtual void setCancelingControlsEnabled (bool bEnabled)
        {
            btnCancel.Enabled = bEnabled;
            ControlBox = bEnabled;
            btnCancel.Cursor = (bEnabled ? Cursors.Default : Cursors.WaitCursor);
        }

        #endregion
    }
}
