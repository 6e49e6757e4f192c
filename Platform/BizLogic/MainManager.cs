using System;
using System.Threading;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Runs actions on the UI thread: Start captures the program's SynchronizationContext, and
    /// Invoke queues to it. Without one, actions run at once on the calling thread.
    /// </summary>
    public static class MainManager
    {
        private static SynchronizationContext context;

        public static void Start()
        {
            context = SynchronizationContext.Current;
        }

        public static void Invoke(Action action)
        {
            if (context == null)
            {
                action();
            }
            else
            {
                context.Post(state => action(), null);
            }
        }

        public static void Invoke<T>(Action<T> action, T argument)
        {
            Invoke(() => action(argument));
        }
    }
}
