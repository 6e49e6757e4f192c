/*
 * Describes how money is shown: fraction digits, symbol and its side, optional space, and a
 * suffix.
 */
namespace Com.Torsatra.ServiceManager.Reports.Common
{
	public interface IMoneyFormat
	{
		int FractionDigitsForShow { get; }

		bool SpaceRequired { get; }

		string Symbol { get; }

		bool SymbolPrecedesAmount { get; }

		string Suffix { get; }
	}
}
