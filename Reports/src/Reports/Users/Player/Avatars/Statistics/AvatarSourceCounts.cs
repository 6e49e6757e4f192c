/*
 * Immutable holder for how many times an avatar was set by a player, by the system and by an
 * administrator.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics
{
    public class AvatarSourceCounts
    {
        /// <summary>
        /// Argument order is player, system, admin, and callers must pass the counts in that order.
        /// </summary>
        public AvatarSourceCounts(int player, int system, int admin)
        {
            Player = player;
            System = system;
            Admin = admin;
        }

        public int Player { get; }
        public int System { get; }
        public int Admin { get; }
    }
}
