/*
 * Declares an action that passes the text "Create payment means" to PlaceholderAction and adds
 * nothing else.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.PaymentMeans
{
    public class CreatePaymentMeansAction : PlaceholderAction
    {
        public CreatePaymentMeansAction()
            : base("Create payment means")
        {
        }
    }
}
