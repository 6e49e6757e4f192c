/*
 * Adds continuation helpers that run an action after one task or after a set of tasks. Any
 * exception the action throws is passed to MessageHelper.ProcessErrorAsync instead of staying
 * inside the returned task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.Helpers;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    /// <summary>
    /// Continuations whose failures (of the task or of the continuation) are logged and shown
    /// instead of being lost.
    /// </summary>
    internal static class TaskExtensions
    {
        public static Task HandledContinueWith<T>(this Task<T> task, Action<T> action)
        {
            // done.Result rethrows a faulted or cancelled task's failure wrapped in
            // AggregateException, so that failure is caught in Handle as well, and the action
            // never runs.
            return task.ContinueWith(done => Handle(() => action(done.Result)));
        }

        public static Task HandledContinueWhenAll(this TaskFactory factory, IEnumerable<Task> tasks, Action<Task[]> action)
        {
            // The tasks are copied to an array first. The action receives all of them once each
            // has finished, faulted ones included, and must check each one itself.
            return factory.ContinueWhenAll(tasks.ToArray(), done => Handle(() => action(done)));
        }

        private static void Handle(Action action)
        {
            // Every exception is reported and then swallowed, so the continuation does not fault
            // because of the action.
            try
            {
                action();
            }
            catch (Exception e)
            {
                MessageHelper.ProcessErrorAsync(e);
            }
        }
    }
}
