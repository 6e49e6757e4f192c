/*
 * Three kinds of avatar, Custom, Standard and System, with the values 0, 1 and 2 in declaration
 * order.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics
{
    public enum AvatarType
    {
        Custom,
        Standard,
        System
    }
}
