/*
 * Defines a row action with no members of its own; its constructor hands PlaceholderRowAction
 * "Open promotion".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions
{
    public class OpenPromotionAction : PlaceholderRowAction
    {
        public OpenPromotionAction()
            : base("Open promotion")
        {
        }
    }
}
