using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find
{
    /// <summary>
    /// A pack as a search offers it: its name and status.
    /// </summary>
    public class AvatarsPackItem : Entity
    {
        public AvatarsPackItem(BLBaseGUID id, string name, AvatarsPackStatus status)
            : base(id)
        {
            Name = name;
            Status = status;
        }

        public string Name { get; }

        public AvatarsPackStatus Status { get; }
    }
}
