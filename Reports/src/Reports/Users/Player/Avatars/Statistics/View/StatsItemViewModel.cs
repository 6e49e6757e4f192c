/*
 * Read-only grid row for one avatar usage entry. It copies the pack, image and counts, and picks
 * the text shown in the avatar id column from the avatar kind.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics.View
{
    public class StatsItemViewModel
    {
        public static StatsItemViewModel Create(AvatarUsageStats stats)
        {
            return new StatsItemViewModel(stats);
        }

        private StatsItemViewModel(AvatarUsageStats stats)
        {
            Pack = stats.PackName;
            // Only Standard avatars show their id. System shows "No avatar" and Custom shows
            // "Custom". Any other AvatarType value throws ArgumentOutOfRangeException, so a new
            // enum value needs a case here.
            AvatarId = stats.Type switch
            {
                AvatarType.System => "No avatar",
                AvatarType.Custom => "Custom",
                AvatarType.Standard => stats.Id.ToString(),
                _ => throw new ArgumentOutOfRangeException()
            };
            Avatar = stats.Avatar;
            SourceCounts = stats.SourceCounts;
        }

        public string Pack { get; }
        public string AvatarId { get; }
        public byte[] Avatar { get; }
        public AvatarSourceCounts SourceCounts { get; }
    }
}
