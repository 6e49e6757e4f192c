/*
 * Answers whether any of the given notification types is among the selected ones.
 */
using System.Linq;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal partial class MessageViewModel
    {
        private bool HasNotificationType(params PlayerNotificationType[] types)
        {
            // False when the selection is null or no types are passed. For example, selected
            // {PushAndroid} checked against (PushAndroid, PushIos) gives true.
            return selectedNotificationTypes != null && types.Any(selectedNotificationTypes.Contains);
        }
    }
}
