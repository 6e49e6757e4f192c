/*
 * Declares the tournament players report: its title, the server method that loads it,
 * BLTournamentPlayers as the row type, an empty filter kept hidden, and the permission needed to
 * open it.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Players
{
    internal static class TournamentPlayersMethodIds
    {
        /// <summary>
        /// nameof keeps the id string equal to the field name.
        /// </summary>
        public static readonly MethodId GET_TOURNAMENT_PLAYERS = new MethodId(nameof(GET_TOURNAMENT_PLAYERS), "Get tournament players");
    }

    /// <summary>
    /// The players of the tournaments; it belongs in Poker games.
    /// </summary>
    public class TournamentPlayersDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Tournament players";

        public override MethodId LoadingMethodId => TournamentPlayersMethodIds.GET_TOURNAMENT_PLAYERS;

        public override Type TargetObjectType => typeof(BLTournamentPlayers);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override bool VisibleFilter => false;

        /// <summary>
        /// A new PermissionsInfo is built on every read.
        /// </summary>
        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Tournament players (Server Explorer)");
    }
}
