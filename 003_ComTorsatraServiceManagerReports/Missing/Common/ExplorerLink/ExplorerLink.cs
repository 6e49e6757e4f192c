using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;

namespace Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink
{
    /// <summary>
    /// A cell value that opens an object in an explorer; it shows and sorts as its value. A link
    /// that is not enabled only shows.
    /// </summary>
    public class ExplorerLink : IExplorerLink, ILinkValue, IComparable
    {
        public ExplorerLink(string explorer, BLGUID guid, IComparable value, bool isEnabled)
        {
            Explorer = explorer;
            Guid = guid;
            Value = value;
            IsEnabled = isEnabled && guid != null;
        }

        public string Explorer { get; }

        public BLGUID Guid { get; }

        public IComparable Value { get; }

        public bool IsEnabled { get; }

        public int CompareTo(object obj)
        {
            var other = (obj as ExplorerLink)?.Value ?? obj;
            return Value == null ? (other == null ? 0 : -1) : Value.CompareTo(other);
        }

        public override string ToString()
        {
            return Value?.ToString();
        }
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
