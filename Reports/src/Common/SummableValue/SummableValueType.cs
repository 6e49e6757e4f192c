/*
 * Summable value kinds with explicit numbers 0 to 6: money, ticket, level upgrade, prizes and
 * group changes.
 */
namespace Com.Torsatra.ServiceManager.Reports.Common.SummableValue
{
	// table summable_value_type in DB
	internal enum SummableValueType
	{
		Money = 0,
		Ticket = 1,
		LevelUpgrade = 2,
		OfflinePrize = 3,
		IncludeToGroup = 4,
		ExcludeFromGroup = 5,
		RandomPrize = 6
	}
}
