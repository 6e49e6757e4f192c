/*
 * Declares seven accounting report descriptors, each paired with a row type: clans balance, games
 * accounting, clans games balance, prepaid cards balance, simulator strategies expense, agents
 * nested balance and agents expense. Each descriptor only passes its title and the type of its
 * rows to the PlaceholderReport constructor. Each row type derives from PlaceholderRow and
 * declares no members.
 */
namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting
{
    public class ClansBalanceDescriptor : PlaceholderReport
    {
        /// <summary>
        /// The title text and the row type are the descriptor's whole setup, so adding a report of
        /// this kind takes one such pair of classes.
        /// </summary>
        public ClansBalanceDescriptor()
            : base("Clans balance", typeof(BLClansBalance))
        {
        }
    }

    /// <summary>
    /// It has no members of its own; anything it has comes from PlaceholderRow.
    /// </summary>
    public class BLClansBalance : PlaceholderRow
    {
    }

    public class GamesAccountingDescriptor : PlaceholderReport
    {
        public GamesAccountingDescriptor()
            : base("Games accounting", typeof(BLGamesAccounting))
        {
        }
    }

    public class BLGamesAccounting : PlaceholderRow
    {
    }

    public class ClansGamesBalanceDescriptor : PlaceholderReport
    {
        public ClansGamesBalanceDescriptor()
            : base("Clans games balance", typeof(BLClansGamesBalance))
        {
        }
    }

    public class BLClansGamesBalance : PlaceholderRow
    {
    }

    public class PrepaidCardsBalanceDescriptor : PlaceholderReport
    {
        public PrepaidCardsBalanceDescriptor()
            : base("Prepaid cards balance", typeof(BLPrepaidCardsBalance))
        {
        }
    }

    public class BLPrepaidCardsBalance : PlaceholderRow
    {
    }

    public class SimulatorStrategiesExpenseDescriptor : PlaceholderReport
    {
        public SimulatorStrategiesExpenseDescriptor()
            : base("Simulator strategies expense", typeof(BLSimulatorStrategiesExpense))
        {
        }
    }

    public class BLSimulatorStrategiesExpense : PlaceholderRow
    {
    }

    public class AgentsNestedBalanceDescriptor : PlaceholderReport
    {
        public AgentsNestedBalanceDescriptor()
            : base("Agents nested balance", typeof(BLAgentsNestedBalance))
        {
        }
    }

    public class BLAgentsNestedBalance : PlaceholderRow
    {
    }

    public class AgentsExpenseDescriptor : PlaceholderReport
    {
        public AgentsExpenseDescriptor()
            : base("Agents expense", typeof(BLAgentsExpense))
        {
        }
    }

    public class BLAgentsExpense : PlaceholderRow
    {
    }
}
