/*
 * Extends the casino balance logic with only an ordered list of six property names, starting with
 * ExpenseOrRevenue and ending with ClosingBalance.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.CasinoBalance
{
    [ClassVersion("1.0")]
    internal class ClubGamesBalanceReport : BLAccCasinoBalance
    {
        protected ClubGamesBalanceReport(TAccCasinoBalance balance, IServer server) : base(balance, server)
        {
        }

        protected ClubGamesBalanceReport()
        {

        }

        public override string[] GetOrderProperties()
        {
            // Unlike the nameof entry, the five literal names are not tied to any member by the
            // compiler, so a rename elsewhere will not update them.
            return new[]
            {
                nameof(ExpenseOrRevenue),
                "OpeningBalance",
                "PeriodRevenue",
                "PeriodExpense",
                "TotalTurnover",
                "ClosingBalance"
            };
        }
    }
}
