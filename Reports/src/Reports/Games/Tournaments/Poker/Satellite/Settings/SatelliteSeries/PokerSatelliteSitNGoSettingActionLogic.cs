/*
 * Specializes the shared satellite tournament setting action logic for sit-and-go tournaments, and
 * differs from the regular variant only in the tourney type it overrides.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.PayoutTable;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Satellite.Settings.SatelliteSeries;

internal class PokerSatelliteSitNGoSettingActionLogic : PokerSatelliteTournamentSettingActionLogic {
	/// <summary>
	/// Passes both dependencies to the base constructor unchanged and keeps no state of its own.
	/// </summary>
	public PokerSatelliteSitNGoSettingActionLogic(
		PokerPayoutTableNavigationService payoutTableNavigationService,
		IServer                           server) : base(payoutTableNavigationService, server) { }

	protected override TourneyTypes TourneyType => TourneyTypes.SitAndGo;
}
