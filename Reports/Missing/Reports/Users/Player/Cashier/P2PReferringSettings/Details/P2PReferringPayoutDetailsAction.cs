/*
 * An action for P2P referring payout details; all it gives its base class is the caption.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.P2PReferringSettings.Details
{
    public class P2PReferringPayoutDetailsAction : PlaceholderRowAction
    {
        public P2PReferringPayoutDetailsAction()
            : base("P2P referring payout details")
        {
        }
    }
}
