/*
 * Declares the "Create game machine" action, which only passes its caption to PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.GameMachinesList
{
    public class CreateGameMachineAction : PlaceholderAction
    {
        public CreateGameMachineAction()
            : base("Create game machine")
        {
        }
    }
}
