using System.Collections.Generic;
using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// The servers of an explorer's controller: a change is kept in the settings and shown in the
    /// tree; the program makes the connections.
    /// </summary>
    public interface IServerList
    {
        IReadOnlyList<ServerConnect> Servers { get; }

        ServerConnect AddServer(string name, string url);

        /// <summary>
        /// Replaces the server by a new one of that name and address, logged out.
        /// </summary>
        ServerConnect ChangeServer(ServerConnect server, string name, string url);

        void RemoveServer(ServerConnect server);
    }
}
