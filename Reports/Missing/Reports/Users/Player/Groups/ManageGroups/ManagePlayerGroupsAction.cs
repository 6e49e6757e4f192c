using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
    /// <summary>
    /// Menu action of the server: the player groups form with no group chosen.
    /// </summary>
    public class ManagePlayerGroupsAction : ServerTreeAction
    {
        protected override string Permission => "Manage player groups";

        public override string GetCaption()
        {
            return "Manage player groups";
        }

        protected override void Execute(IController controller)
        {
            _ = new ManagePlayerGroupsActionLogic(null, controller, controller.CurrentServer).Call();
        }

        /// <summary>
        /// Not reached: the form needs the controller, so the override above runs instead.
        /// </summary>
        protected override void Execute(IServer server)
        {
        }
    }
}
