/*
 * Defines an action with no members of its own; its constructor hands PlaceholderAction "Create
 * promotion".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Promotions
{
    public class CreatePromotionAction : PlaceholderAction
    {
        public CreatePromotionAction()
            : base("Create promotion")
        {
        }
    }
}
