/*
 * Whether a notification's recipients come from a rule or from a player list.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
    public enum PlayerNotificationFilterType
    {
        PlayersByRule,
        SpecificPlayers
    }
}
