using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
    /// <summary>
    /// The server method of the list of notifications, beside those of MethodIdCM.
    /// </summary>
    public static class PlayerNotificationMethodIds
    {
        public static readonly MethodId GET_PLAYER_NOTIFICATIONS = new MethodId(nameof(GET_PLAYER_NOTIFICATIONS), "Get player notifications");
    }
}
