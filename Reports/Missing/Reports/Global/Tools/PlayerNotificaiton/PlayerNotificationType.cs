/*
 * The channels a notification can be delivered through, one value per channel.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
    public enum PlayerNotificationType
    {
        MainLobby,
        Tables,
        PushAndroid,
        PushIos,
        PushWeb,
        SmsMessage
    }
}
