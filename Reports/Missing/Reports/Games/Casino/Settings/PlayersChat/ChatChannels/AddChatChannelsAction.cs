/*
 * An action with the caption "Add chat channels"; it adds nothing to PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.PlayersChat.ChatChannels
{
    public class AddChatChannelsAction : PlaceholderAction
    {
        public AddChatChannelsAction()
            : base("Add chat channels")
        {
        }
    }
}
