/*
 * Offers a folder action with two entries for creating a satellite series, one per tourney type.
 * Each entry picks its caption and, when executed, builds the matching satellite setting logic
 * with a fresh payout table navigation service for the server, then runs it.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.PayoutTable;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Satellite.Settings.SatelliteSeries
{
    /// <summary>
    /// The satellites of a series: regular tournaments or sit'n'gos.
    /// </summary>
    public class CreateSatelliteSeriesAction : ActionFolder
    {
        public CreateSatelliteSeriesAction()
            : base("Create satellite series", new CreateSatelliteAction(TourneyTypes.Regular), new CreateSatelliteAction(TourneyTypes.SitAndGo))
        {
        }
    }

    internal class CreateSatelliteAction : ServerTreeAction
    {
        public CreateSatelliteAction(TourneyTypes tourneyType)
        {
            TourneyType = tourneyType;
        }

        public TourneyTypes TourneyType { get; }

        protected override string Permission => "Create satellite series";

        /// <summary>
        /// Only SitAndGo gets the sit'n'go caption; every other TourneyTypes value reads as a
        /// regular tournament.
        /// </summary>
        public override string GetCaption() => TourneyType == TourneyTypes.SitAndGo ? "Sit'n'go satellite" : "Regular tournament satellite";

        internal PokerSatelliteTournamentSettingActionLogic CreateLogic(IServer server)
        {
            var payoutTables = new PokerPayoutTableNavigationService(server);
            // Uses the same test as the caption, so any value other than SitAndGo gets the regular
            // tournament logic; either logic receives the payout table service built just above.
            return TourneyType == TourneyTypes.SitAndGo
                ? new PokerSatelliteSitNGoSettingActionLogic(payoutTables, server)
                : new PokerSatelliteRegularTournamentSettingActionLogic(payoutTables, server);
        }

        protected override void Execute(IServer server)
        {
            CreateLogic(server).Execute();
        }
    }
}
