/*
 * An action with the caption "Add advertisements"; it adds nothing to PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.PlayersChat.Advertisements
{
    public class AddAdvertisementsAction : PlaceholderAction
    {
        public AddAdvertisementsAction()
            : base("Add advertisements")
        {
        }
    }
}
