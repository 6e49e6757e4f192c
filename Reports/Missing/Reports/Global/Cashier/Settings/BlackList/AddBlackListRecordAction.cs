/*
 * Defines an action with no members of its own; its constructor hands the text "Add black list
 * record" to PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Cashier.Settings.BlackList
{
    public class AddBlackListRecordAction : PlaceholderAction
    {
        public AddBlackListRecordAction()
            : base("Add black list record")
        {
        }
    }
}
