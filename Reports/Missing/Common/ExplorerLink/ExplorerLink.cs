using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink
{
    /// <summary>
    /// A link value that opens an object in an explorer; a link without an object only shows.
    /// </summary>
    public class ExplorerLink : LinkValue, IExplorerLink
    {
        public ExplorerLink(string explorer, BLGUID guid, IComparable value, bool isEnabled)
            : base(value, isEnabled && guid != null)
        {
            Explorer = explorer;
            Guid = guid;
        }

        public string Explorer { get; }

        public BLGUID Guid { get; }
    }

    public class PlayerExplorerLink : ExplorerLink
    {
        public PlayerExplorerLink(BLGUID playerGuid, string login, bool isEnabled)
            : base(ExplorerType.PLAYER_EXPLORER_ID, playerGuid, login, isEnabled)
        {
        }
    }

    /// <summary>
    /// A link to the player behind a gamer, shown as the given value (login or nickname); it opens
    /// the Player Explorer of that player.
    /// </summary>
    public class GamerExplorerLink : PlayerExplorerLink
    {
        public GamerExplorerLink(BLGamer gamer, IComparable value)
            : base(gamer.Guid, value?.ToString(), true)
        {
            Gamer = gamer;
        }

        public BLGamer Gamer { get; }
    }
}
