/*
 * Declares three actions for prepaid cards, each passing its own text to PlaceholderAction:
 * creating cards, activating a range and assigning a range. None adds any behaviour of its own.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.PaymentMeans.PrepaidCard.PrepaidCardsList
{
    public class CreatePrepaidCardsAction : PlaceholderAction
    {
        public CreatePrepaidCardsAction()
            : base("Create prepaid cards")
        {
        }
    }

    public class ActivatePrepaidCardsRangeAction : PlaceholderAction
    {
        public ActivatePrepaidCardsRangeAction()
            : base("Activate prepaid cards range")
        {
        }
    }

    public class AssignPrepaidCardsRangeAction : PlaceholderAction
    {
        public AssignPrepaidCardsRangeAction()
            : base("Assign prepaid cards range")
        {
        }
    }
}
