using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ServiceManager.Tests
{
    /// <summary>
    /// The window tests' own context: Mono's WindowsFormsSynchronizationContext posts every continuation to the thread
    /// that first touched it, so the windows' awaited continuations queue here instead and run where the test pumps.
    /// Use: <c>using (WinFormsContext.Install()) { ... WinFormsContext.WaitFor(() => ...); }</c> on the test's thread.
    /// </summary>
    internal sealed class WinFormsContext : SynchronizationContext, IDisposable
    {
        private static WinFormsContext installed;

        private readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> posted = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();
        private readonly SynchronizationContext previous = Current;
        private readonly bool previousAutoInstall = WindowsFormsSynchronizationContext.AutoInstall;

        private WinFormsContext()
        {
        }

        public static WinFormsContext Install()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            installed = new WinFormsContext();
            SetSynchronizationContext(installed);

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
        /// Runs what was posted so far, then the window messages.
        /// </summary>
        public static void Pump()
        {
            Tuple<SendOrPostCallback, object> callback;

            while (installed != null && installed.posted.TryDequeue(out callback))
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

        public void Dispose()
        {
            installed = null;
            SetSynchronizationContext(previous);
            WindowsFormsSynchronizationContext.AutoInstall = previousAutoInstall;
        }
    }
}
