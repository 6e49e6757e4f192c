/*
 * Wallet pocket kinds with implicit values 0 to 6, in PocketType's order.
 */
namespace Com.Torsatra.ServiceManager.Reports.Common.Wallet
{
	public enum WalletPocket
	{
		Bonus,

		Cash,

		Tickets,

		Tm,

		TmTickets,

		LiveTickets,

		GameBonus
	}
}
