/*
 * Defines an action with no members of its own; its constructor hands PlaceholderAction "Create
 * clan".
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Clans.Common
{
    public class CreateClanAction : PlaceholderAction
    {
        public CreateClanAction()
            : base("Create clan")
        {
        }
    }
}
