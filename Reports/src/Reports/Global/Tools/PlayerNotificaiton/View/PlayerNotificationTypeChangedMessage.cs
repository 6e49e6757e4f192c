/*
 * Messenger payload carrying the full list of currently selected notification types. The
 * access-rule view model stores this list and re-validates its rule selection when the message
 * arrives.
 */
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal class PlayerNotificationTypeChangedMessage
    {
        public PlayerNotificationTypeChangedMessage(IReadOnlyList<PlayerNotificationType> selectedPlayerNotificationTypes)
        {
            SelectedPlayerNotificationTypes = selectedPlayerNotificationTypes;
        }

        public IReadOnlyList<PlayerNotificationType> SelectedPlayerNotificationTypes { get; }
    }
}
