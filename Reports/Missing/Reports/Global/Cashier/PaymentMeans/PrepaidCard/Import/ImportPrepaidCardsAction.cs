/*
 * Declares an action that passes the text "Import prepaid cards" to PlaceholderAction and adds
 * nothing else.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.PaymentMeans.PrepaidCard.Import
{
    public class ImportPrepaidCardsAction : PlaceholderAction
    {
        public ImportPrepaidCardsAction()
            : base("Import prepaid cards")
        {
        }
    }
}
