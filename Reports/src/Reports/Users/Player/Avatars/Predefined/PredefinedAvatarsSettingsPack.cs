/*
 * Immutable entity for one pack in the predefined avatars settings: its name, status, avatar
 * contents and total, keyed by the id passed to Entity.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined
{
    public class PredefinedAvatarsSettingsPack : Entity
    {
        public PredefinedAvatarsSettingsPack(BLBaseGUID id, string name, AvatarsPackStatus status, IReadOnlyList<AvatarContent> avatars, int total) : base(id)
        {
            Name = name;
            Status = status;
            Total = total;
            // A null avatars list is replaced by an empty one, so Avatars is never null.
            Avatars = avatars ?? new List<AvatarContent>();
        }

        public string Name { get; }

        public AvatarsPackStatus Status { get; }

        public IReadOnlyList<AvatarContent> Avatars { get; }

        /// <summary>
        /// Total is supplied separately from the avatars list and is not checked against
        /// Avatars.Count.
        /// </summary>
        public int Total { get; }
    }
}
