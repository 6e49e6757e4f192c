/*
 * Gives the report screens the server's names of the players' comp points levels.
 * PlayerLevelRepository asks the server for them, naming BLPlayerLevelNames as the type to build
 * from the answer. BLPlayerLevelNames turns the transport items into id and name pairs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common
{
    /// <summary>
    /// The names of the players' levels (comp points levels by id), in the server's order.
    /// </summary>
    public class BLPlayerLevelNames
    {
        protected BLPlayerLevelNames(TPlayerLevelNames transport, IServer server)
        {
            // A missing array gives an empty list, not null. The pairs keep the server's order and
            // are not keyed, so a repeated id stays as two entries.
            CompPointsLevelNames = (transport.compPointsLevelNames ?? new TDictionaryItem[0])
                .Select(item => new KeyValuePair<BLBaseGUID, string>(item.id.GetBaseGUID(), item.value)).ToList();
        }

        public IReadOnlyList<KeyValuePair<BLBaseGUID, string>> CompPointsLevelNames { get; }
    }

    public class PlayerLevelRepository : BaseRepository
    {
        public PlayerLevelRepository(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// One BLPlayerLevelNames when loaded.
        /// </summary>
        public Task<AsyncCallEventArgs> GetPlayerLevelNames()
        {
            // The task's result carries the loaded object; callers look for a BLPlayerLevelNames
            // among its objects.
            return SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_LEVEL_NAMES, server, typeof(BLPlayerLevelNames));
        }
    }
}
