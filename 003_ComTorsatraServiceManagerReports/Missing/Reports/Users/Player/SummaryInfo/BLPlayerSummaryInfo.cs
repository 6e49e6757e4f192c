using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.SummaryInfo
{
    /// <summary>
    /// The summary row of a player (Player Explorer); the Player Explorer is not part of this code.
    /// </summary>
    public class BLPlayerSummaryInfo : BLBase
    {
        protected BLPlayerSummaryInfo(TPlayerSummaryInfo transport, IServer server)
            : base(transport, server)
        {
            Player = new BLPlayer(transport.player, server);
        }

        public BLPlayer Player { get; }
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TPlayerSummaryInfo : TBaseObject
    {
        public TUser player;
    }
}
