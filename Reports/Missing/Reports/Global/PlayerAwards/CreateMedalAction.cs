/*
 * Defines an action with no members of its own; its constructor hands PlaceholderAction "Create
 * medal".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.PlayerAwards
{
    public class CreateMedalAction : PlaceholderAction
    {
        public CreateMedalAction()
            : base("Create medal")
        {
        }
    }
}
