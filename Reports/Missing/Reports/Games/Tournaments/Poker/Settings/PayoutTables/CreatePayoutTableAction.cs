/*
 * Declares an action that passes the text "Create payout table" to PlaceholderAction and adds
 * nothing else.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.PayoutTables
{
    public class CreatePayoutTableAction : PlaceholderAction
    {
        public CreatePayoutTableAction()
            : base("Create payout table")
        {
        }
    }
}
