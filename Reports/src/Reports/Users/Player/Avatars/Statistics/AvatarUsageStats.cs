/*
 * Immutable entity for one row of the avatar usage report: the avatar kind, its pack name, its
 * image bytes and its per-source set counts.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics
{
    using BizLogic;
    using Base;

    public class AvatarUsageStats: Entity
    {
        /// <summary>
        /// The id goes to the Entity base; the other values are only stored.
        /// </summary>
        public AvatarUsageStats(
            BLBaseGUID id,
            AvatarType type,
            string packName,
            byte[] avatar,
            AvatarSourceCounts sourceCounts) : base(id)
        {
            Type = type;
            PackName = packName;
            Avatar = avatar;
            SourceCounts = sourceCounts;
        }

        public AvatarType Type { get; }
        public string PackName { get; }
        public byte[] Avatar { get; }
        public AvatarSourceCounts SourceCounts { get; }
    }
}
