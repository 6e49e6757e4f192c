using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
    /// <summary>
    /// The list of notifications; the first commit names no method for it, so MethodIdCM lacks it.
    /// </summary>
    public static class PlayerNotificationMethodIds
    {
        public static readonly MethodId GET_PLAYER_NOTIFICATIONS = new MethodId(nameof(GET_PLAYER_NOTIFICATIONS), "Get player notifications");
    }
}
