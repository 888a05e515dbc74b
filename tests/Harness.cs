using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SpeechExecLogTool.DataHandling;

namespace Tests
{
    /// <summary>
    /// A temporary registry, application-data folder and stand-in installation for the tests.
    /// </summary>
    internal static class Env
    {
        internal static readonly string Root = Path.Combine(Path.GetTempPath(), "selogtool-tests-" + Guid.NewGuid().ToString("N"));
        internal static readonly string Repo = FindRepo();
        internal static readonly string Install = Path.Combine(Root, "install");
        internal static readonly string Outbox = Path.Combine(Root, "outbox");
        internal static readonly string ExplorerLog = Path.Combine(Root, "explorer.log");

        static Env()
        {
            // Mono reads the registry folder at the first registry access of the process.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Install, "appdata"));
            Environment.SetEnvironmentVariable("MAPI_STANDIN_OUTBOX", Outbox);
            Environment.SetEnvironmentVariable("EXPLORER_STANDIN_LOG", ExplorerLog);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Directory.CreateDirectory(Outbox);
        }

        private static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "README.md")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>
        /// Lays the stand-in installation anew and drops what the program cached of the old one.
        /// </summary>
        internal static void Reset()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Zentevik Speech", false);
            if (Directory.Exists(Install))
                Directory.Delete(Install, true);
            Assembly installation = Assembly.LoadFrom(Path.Combine(Repo, "stubs", "Installation", "bin", "Debug", "net48", "Installation.exe"));
            installation.EntryPoint.Invoke(null, new object[] { new[] { Install } });
            ForgetCache();
        }

        /// <summary>
        /// Drops the installation, keeping only the registry root, so that nothing is installed.
        /// </summary>
        internal static void Uninstall()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Zentevik Speech", false);
            ForgetCache();
        }

        private static void ForgetCache()
        {
            LogComponentHelper helper = LogComponentHelper.I;
            ((System.Collections.IDictionary)Field(helper, "m_seAppLogInfos")).Clear();
            typeof(LogComponentHelper).GetField("m_driverLogComponents", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, null);
        }

        /// <summary>
        /// Reads a private field, e.g. a control of a form.
        /// </summary>
        internal static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Calls a private method, e.g. an event handler of a form.
        /// </summary>
        internal static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }

    /// <summary>
    /// One UI thread for all tests; it answers the modal dialogs that the program opens.
    /// </summary>
    internal static class Ui
    {
        private static Control m_invoker;

        /// <summary>
        /// Texts of the message boxes shown, in order.
        /// </summary>
        internal static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Answers for the next message boxes; OK when empty.
        /// </summary>
        internal static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();

        /// <summary>
        /// Called for every other modal dialog until it returns true.
        /// </summary>
        internal static Func<Form, bool> OnDialog;

        /// <summary>
        /// Runs the action on the UI thread and waits for it.
        /// </summary>
        internal static void Run(Action action)
        {
            Start();
            Exception error = null;
            m_invoker.Invoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            });
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Clears the recorded messages, answers and dialog handler.
        /// </summary>
        internal static void Clear()
        {
            Messages.Clear();
            Answers.Clear();
            OnDialog = null;
        }

        private static void Start()
        {
            if (m_invoker != null)
                return;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                m_invoker = new Control();
                m_invoker.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += AnswerDialogs;
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        private static void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Modal || !form.Visible)
                    continue;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                }
                else if (OnDialog != null && OnDialog(form))
                {
                    OnDialog = null;
                }
            }
        }
    }
}
