/*
 * Declares an action that passes the text "Accounting transactions" to PlaceholderAction and adds
 * nothing else.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.Transaction
{
    public class AccountingTransactionsAction : PlaceholderAction
    {
        public AccountingTransactionsAction()
            : base("Accounting transactions")
        {
        }
    }
}
