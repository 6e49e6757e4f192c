/*
 * An action with the caption "Create game room"; it adds nothing to PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Rooms
{
    public class CreateGameRoomAction : PlaceholderAction
    {
        public CreateGameRoomAction()
            : base("Create game room")
        {
        }
    }
}
