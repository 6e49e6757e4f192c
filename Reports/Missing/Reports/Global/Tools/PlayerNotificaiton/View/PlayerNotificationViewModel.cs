using System.Linq;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal partial class PlayerNotificationViewModel
    {
        /// <summary>
        /// A notification opened to view is not sent again.
        /// </summary>
        protected override bool CanSave => !IsView;

        /// <summary>
        /// The images are offered for the types that show them, as their hints say: the icon for
        /// in-app and web push messages, the big image for push messages.
        /// </summary>
        private void OnSelectedMessageTypeChanged(PlayerNotificationTypeChangedMessage message)
        {
            var types = message.SelectedPlayerNotificationTypes;

            MessageIconViewModel.Enable(types.Any(type => type == PlayerNotificationType.MainLobby || type == PlayerNotificationType.Tables || type == PlayerNotificationType.PushWeb));
            BigImageViewModel.Enable(types.Any(type => type == PlayerNotificationType.PushAndroid || type == PlayerNotificationType.PushIos || type == PlayerNotificationType.PushWeb));
        }
    }
}
