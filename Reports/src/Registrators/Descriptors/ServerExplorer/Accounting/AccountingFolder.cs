/*
 * Builds the "Accounting" branch of the Server Explorer report tree by passing its title and an
 * ordered list of report descriptors to the ReportFolder base constructor.
 * ServerExplorerDescriptor.ReportTree creates a new one of these folders on each read.
 */
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting
{
    public class AccountingFolder : ReportFolder
    {
        /// <summary>
        /// The item list runs as follows: the summary alone, then four groups (balances, games,
        /// affiliates, agents), each opened by a ReportSeparator. To move an entry, move it within
        /// this argument list.
        /// </summary>
        public AccountingFolder() : base
        (
            "Accounting",
            new AccSummaryDescriptor(),
            new ReportSeparator(),

            new AccCasinoBalanceDescriptor(),
            new AccPlayersBalanceDescriptor(),
            new ClansBalanceDescriptor(),

            new ReportSeparator(),
            new GamesAccountingDescriptor(),
            new AccClubGamesBalanceDescriptor(),
            new ClansGamesBalanceDescriptor(),
            new PrepaidCardsBalanceDescriptor(),
            new SimulatorStrategiesExpenseDescriptor(),

            new ReportSeparator(),
            new AccAffiliatesWebmasterPaymentsDescriptor(),
            new AccAffiliateExpenseDescriptor(),

            new ReportSeparator(),
            new AgentsBalanceDescriptor(), 
            new AgentsNestedBalanceDescriptor(),
            new AgentsExpenseDescriptor()
        )
        {
        }
    }
}
