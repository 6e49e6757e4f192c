/*
 * Names the four lifecycle states a player notification can be in.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
    public enum MessageStatus
    {
        Active,
        Canceled,
        Finished,
        Scheduled
    }
}
