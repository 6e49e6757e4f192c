/*
 * Every overload ends in AsyncCallTask, which wraps one CasinoServiceMethodCall in a
 * TaskCompletionSource fed by the call's CallCompleted and CallFailed events. Callers can await
 * that task, or pass a handler to AsyncCall, which receives the server as its sender. Both events
 * are subscribed before StartAsync, so an early outcome is not missed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// Calls a method on one server. With a return type the returned objects are converted to it
    /// (see CasinoServiceMethodCall), and business objects among them reach the open lists
    /// through ReloadNotifyManager on the UI thread. A failure is logged and comes back as not
    /// loaded. Completion handlers run on the UI thread.
    /// </summary>
    public static class SimplifiedServiceCall
    {
        public static void AsyncCall(MethodId methodId, IServer server, params object[] args)
        {
            AsyncCall(methodId, server, args, null, null);
        }

        public static void AsyncCall(MethodId methodId, IServer server, object[] args, EventHandler<AsyncCallEventArgs> completed)
        {
            AsyncCall(methodId, server, args, null, completed);
        }

        public static void AsyncCall(MethodId methodId, IServer server, object[] args, Type returnType, EventHandler<AsyncCallEventArgs> completed = null)
        {
            // The task is only ever completed with SetResult, so reading Result here does not
            // throw, and a null handler makes the UI-thread call do nothing.
            AsyncCallTask(methodId, server, args, returnType).ContinueWith(task => MainManager.Invoke(() => completed?.Invoke(server, task.Result)));
        }

        public static Task<AsyncCallEventArgs> AsyncCallTask(MethodId methodId, IServer server, params object[] args)
        {
            return AsyncCallTask(methodId, server, args, null);
        }

        public static Task<AsyncCallEventArgs> AsyncCallTask(MethodId methodId, IServer server, Type returnType)
        {
            return AsyncCallTask(methodId, server, new object[0], returnType);
        }

        public static Task<AsyncCallEventArgs> AsyncCallTask(MethodId methodId, IServer server, object arg, Type returnType)
        {
            // A null arg is still sent as one argument: the array is [null], not empty.
            return AsyncCallTask(methodId, server, new[] { arg }, returnType);
        }

        public static Task<AsyncCallEventArgs> AsyncCallTask(MethodId methodId, IServer server, object[] args, Type returnType)
        {
            // Continuations run asynchronously, so awaiting code does not run inline inside the
            // call's event handler that sets the result.
            var result = new TaskCompletionSource<AsyncCallEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Without a return type the call gets null rather than an empty type list.
            var call = new CasinoServiceMethodCall(methodId, args, returnType == null ? null : new[] { returnType }, new[] { server });

            call.CallCompleted += completed =>
            {
                // The list is built once, so the notification and the result share the same
                // objects.
                var objects = call.ReturnedObjects.ToList();
                var changed = objects.OfType<BLBase>().ToList();

                if (changed.Count > 0)
                {
                    MainManager.Invoke(() => ReloadNotifyManager.Instance.Notify(changed));
                }

                result.SetResult(new AsyncCallEventArgs(true, objects, call.TotalRecords));
            };
            // A failure completes the task with IsLoaded false, no objects and a total of 0.
            call.CallFailed += failed => result.SetResult(new AsyncCallEventArgs(false, new object[0], 0));
            call.StartAsync();

            return result.Task;
        }
    }
}
