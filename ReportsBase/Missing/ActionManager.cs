/*
 * Hands out one shared action per type: the first request for a type creates it, and later
 * requests get that same object back.
 */
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
    /// <summary>
    /// Keeps one instance of each action type, made on first request.
    /// </summary>
    public class ActionManager
    {
        private readonly Dictionary<Type, IAction> actions = new Dictionary<Type, IAction>();

        private ActionManager()
        {
        }

        public static ActionManager Instance { get; } = new ActionManager();

        public IAction GetAction(Type actionType)
        {
            // The lock makes lookup and add one step, so concurrent first requests get one
            // instance and Add never meets a duplicate key.
            lock (actions)
            {
                if (!actions.TryGetValue(actionType, out var action))
                {
                    action = (IAction)Activator.CreateInstance(actionType, true);
                    actions.Add(actionType, action);
                }

                return action;
            }
        }
    }
}
