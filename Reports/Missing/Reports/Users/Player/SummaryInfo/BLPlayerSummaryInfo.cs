using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.SummaryInfo
{
    /// <summary>
    /// The summary of a player: the card of the Player Explorer and a row of the players list.
    /// </summary>
    public class BLPlayerSummaryInfo : BLBase
    {
        protected BLPlayerSummaryInfo(TPlayerSummaryInfo transport, IServer server)
            : base(transport, server)
        {
            Player = new BLPlayer(transport.player, server);
        }

        public BLPlayer Player { get; }

        [DisplayText("Login")]
        [ShowLinkButton]
        public PlayerExplorerLink Login => new(Guid, Player.Name, true);
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TPlayerSummaryInfo : TBaseObject
    {
        public TUser player;
    }
}
