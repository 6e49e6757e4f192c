using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// The channel a ServerConnect hands its calls to: a method name and its parameters in, the
    /// transport objects the server returns out. A failed call throws.
    /// </summary>
    public interface IServerTransport
    {
        /// <summary>
        /// The server's notice of objects it changed or deleted (their objectStatus says which).
        /// </summary>
        event Action<IReadOnlyList<object>> Changed;

        TransportReply Call(string methodName, object[] parameters);
    }

    public class TransportReply
    {
        public TransportReply(IReadOnlyList<object> objects, long totalRecords)
        {
            Objects = objects;
            TotalRecords = totalRecords;
        }

        public IReadOnlyList<object> Objects { get; }

        /// <summary>
        /// Count of all objects the query matched, which a paged reply may exceed.
        /// </summary>
        public long TotalRecords { get; }
    }
}
