using System;
using Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Common
{
    /// <summary>
    /// Opens objects in their explorers from windows that have no controller at hand, through the
    /// opener the program's start sets (its explorer controller's).
    /// </summary>
    public static class OpenExplorerService
    {
        public static Action<IExplorerLink> Opener { get; set; }

        /// <summary>
        /// Opens the Player Explorer of the gamer's player.
        /// </summary>
        public static void ExploreGamer(BLGamer gamer)
        {
            Opener?.Invoke(new GamerExplorerLink(gamer, gamer.Login));
        }
    }
}
