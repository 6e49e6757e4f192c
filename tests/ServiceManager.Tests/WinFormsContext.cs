using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Xunit;

namespace ServiceManager.Tests
{
    /// <summary>
    /// The window tests' own context: Mono's WindowsFormsSynchronizationContext posts every continuation to the thread
    /// that first touched it, so the windows' awaited continuations (and MainManager's calls) queue here instead and run
    /// where the test pumps.
    /// Use: <c>using (WinFormsContext.Install()) { ... WinFormsContext.WaitFor(() => ...); }</c> on the test's thread.
    /// </summary>
    internal sealed class WinFormsContext : SynchronizationContext, IDisposable
    {
        private static WinFormsContext installed;

        private readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> posted = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();
        private readonly SynchronizationContext previous = Current;

        private WinFormsContext()
        {
        }

        /// <summary>
        /// Mono installs its context on any thread that makes a control, pool threads too, where later awaits of other
        /// tests then post to a thread nobody pumps: from the start no thread gets it. Without a display (the type makes a
        /// control) the window tests fail on their own, the others still run.
        /// </summary>
        [ModuleInitializer]
        internal static void KeepMonosContextOut()
        {
            try
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
            }
            catch (TypeInitializationException)
            {
            }
        }

        public static WinFormsContext Install()
        {
            installed = new WinFormsContext();
            SetSynchronizationContext(installed);
            MainManager.Start();

            return installed;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            posted.Enqueue(Tuple.Create(d, state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Runs what was posted so far, then the window messages; without the context installed, nothing.
        /// </summary>
        public static void Pump()
        {
            Tuple<SendOrPostCallback, object> callback;

            if (installed == null)
            {
                return;
            }
            while (installed.posted.TryDequeue(out callback))
            {
                callback.Item1(callback.Item2);
            }
            Application.DoEvents();
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);

            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out");
                Pump();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs the steps on the modal form of the kind once it shows, one a tick of a timer of this thread: Mono's
        /// modal loop sees a DialogResult set only when its next message comes, and the timer's next tick is one.
        /// </summary>
        public static void OnModal(Func<Form, bool> kind, params Action<Form>[] steps)
        {
            var next = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 20 };

            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(open => open.Visible && kind(open));

                if (next == steps.Length)
                {
                    timer.Dispose();
                }
                else if (form != null)
                {
                    steps[next++](form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Gives the answer to the next message box the code shows (Mono's MessageBox is a form of its own), first
        /// handing its text to read, where given.
        /// </summary>
        public static void AnswerNextMessage(DialogResult answer, Action<string> read = null)
        {
            OnModal(form => form.GetType().Name == "MessageBoxForm", box =>
            {
                read?.Invoke((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.DialogResult = answer;
            });
        }

        /// <summary>
        /// Runs the body with the context installed, pumping until it ends.
        /// </summary>
        public static void RunOnUiThread(Func<Task> body, int seconds = 30)
        {
            using (Install())
            {
                var task = body();

                WaitFor(() => task.IsCompleted, seconds);
                task.GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Lets MainManager run its calls at once again, as before the program's start bound it to a context.
        /// </summary>
        public static void UnbindMainManager()
        {
            var current = Current;

            SetSynchronizationContext(null);
            MainManager.Start();
            SetSynchronizationContext(current);
        }

        public void Dispose()
        {
            installed = null;
            UnbindMainManager();
            SetSynchronizationContext(previous);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The compiler's mark of a module initializer, which .NET Framework 4.8 does not define.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
