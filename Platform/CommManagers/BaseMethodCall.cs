using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// A server call: its parameters and, once it has completed, the objects it returned.
    /// </summary>
    public abstract class BaseMethodCall
    {
        protected BaseMethodCall(object[] parameters)
        {
            Parameters = parameters;
        }

        public object Parameters { get; }

        public IEnumerable<object> ReturnedObjects { get; protected set; } = new object[0];
    }
}
