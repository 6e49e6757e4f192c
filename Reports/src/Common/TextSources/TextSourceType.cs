/*
 * Kinds of text source: plain or styled text, dates, numbers, amounts and user links.
 */
namespace Com.Torsatra.ServiceManager.Reports.Common.TextSources
{
	public enum TextSourceType
	{
		Date,

		Text,

		UserLink,

		StrikeThrough,

		Bold,

		Decimal,

		Integer,

		WalletAmount,

		CurrencyAmount,

		PocketAmount,

		Gray,

		Small
	}
}
