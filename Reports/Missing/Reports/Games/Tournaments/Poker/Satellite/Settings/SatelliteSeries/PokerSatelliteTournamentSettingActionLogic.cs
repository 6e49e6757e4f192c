using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.PayoutTable;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Satellite.Settings.SatelliteSeries
{
    /// <summary>
    /// Logic of the satellite series actions for one kind of satellite tournament: it opens the
    /// tournament setting editor for a new satellite of that kind.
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

        public TournamentSettingViewModel CreateViewModel()
        {
            return TournamentSettingViewModel.Create(server, TourneyType == TourneyTypes.SitAndGo, true);
        }

        public void Execute()
        {
            new TournamentSettingWindow(CreateViewModel()).Show();
        }
    }
}
