/*
 * Defines an action with no members of its own; its constructor hands PlaceholderAction "Create
 * product".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Shop.Products
{
    public class CreateProductAction : PlaceholderAction
    {
        public CreateProductAction()
            : base("Create product")
        {
        }
    }
}
