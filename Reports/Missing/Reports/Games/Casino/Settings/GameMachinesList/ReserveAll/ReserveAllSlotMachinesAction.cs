/*
 * Declares the "Reserve all slot machines" action, which only passes its caption to
 * PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.GameMachinesList.ReserveAll
{
    public class ReserveAllSlotMachinesAction : PlaceholderAction
    {
        public ReserveAllSlotMachinesAction()
            : base("Reserve all slot machines")
        {
        }
    }
}
