/*
 * Passes the caption "Create poker boost pool" to PlaceholderAction and adds no behaviour of its
 * own.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.ReportsBase.Temporary
{
    public class CreatePokerBoostPoolAction : PlaceholderAction
    {
        public CreatePokerBoostPoolAction()
            : base("Create poker boost pool")
        {
        }
    }
}
