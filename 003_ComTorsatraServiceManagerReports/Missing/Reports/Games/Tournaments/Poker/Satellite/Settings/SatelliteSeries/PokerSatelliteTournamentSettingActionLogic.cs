using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.PayoutTable;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Satellite.Settings.SatelliteSeries
{
    /// <summary>
    /// Logic of the satellite series actions for one kind of satellite tournament.
    /// </summary>
    internal abstract class PokerSatelliteTournamentSettingActionLogic
    {
        protected readonly PokerPayoutTableNavigationService payoutTableNavigationService;
        protected readonly IServer server;

        protected PokerSatelliteTournamentSettingActionLogic(PokerPayoutTableNavigationService payoutTableNavigationService, IServer server)
        {
            this.payoutTableNavigationService = payoutTableNavigationService;
            this.server = server;
        }

        protected abstract TourneyTypes TourneyType { get; }
    }
}
