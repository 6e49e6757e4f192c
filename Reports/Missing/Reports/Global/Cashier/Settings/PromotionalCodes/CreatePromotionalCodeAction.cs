/*
 * Defines an action with no members of its own; its constructor hands PlaceholderAction the text
 * "Create promotional code".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.Settings.PromotionalCodes
{
    public class CreatePromotionalCodeAction : PlaceholderAction
    {
        public CreatePromotionalCodeAction()
            : base("Create promotional code")
        {
        }
    }
}
