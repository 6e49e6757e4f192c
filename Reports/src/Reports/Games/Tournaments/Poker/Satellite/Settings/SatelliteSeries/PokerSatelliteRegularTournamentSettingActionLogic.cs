/*
 * Specializes the shared satellite tournament setting action logic for regular tournaments by
 * overriding only the tourney type, while construction and all other behavior come from the base
 * class.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.PayoutTable;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Satellite.Settings.SatelliteSeries;

internal class PokerSatelliteRegularTournamentSettingActionLogic : PokerSatelliteTournamentSettingActionLogic {
	public PokerSatelliteRegularTournamentSettingActionLogic(
		PokerPayoutTableNavigationService payoutTableNavigationService,
		IServer                           server) : base(payoutTableNavigationService, server) { }

	/// <summary>
	/// Returns a constant, so every instance of this class reports the Regular tourney type.
	/// </summary>
	protected override TourneyTypes TourneyType => TourneyTypes.Regular;
}
