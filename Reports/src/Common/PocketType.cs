/*
 * Pocket kinds numbered 0 to 6, in the same order as WalletPocket.
 */
namespace Com.Torsatra.ServiceManager.Reports.Common
{
	// DB enum: PocketType
	public enum PocketType
	{
		Bonus = 0,
		Cash = 1,
		Tickets = 2,
		Tm = 3,
		TmTickets = 4,
		LiveTickets = 5,
		GameBonus = 6
	}
}
