using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Schedule;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack
{
    /// <summary>
    /// A pack with its schedule; a new pack has no id, a pack built from a list row no avatars.
    /// </summary>
    public class AvatarsPack : Entity
    {
        public AvatarsPack(BLBaseGUID id, AvatarsPackStatus status, string name, Schedule schedule)
            : base(id)
        {
            Status = status;
            Name = name;
            Schedule = schedule;
        }

        public AvatarsPackStatus Status { get; }

        public string Name { get; }

        public Schedule Schedule { get; }

        public IReadOnlyList<AvatarContent> Avatars { get; private set; } = new AvatarContent[0];

        public void SetAvatars(IReadOnlyList<AvatarContent> avatars)
        {
            Avatars = avatars;
        }
    }
}
