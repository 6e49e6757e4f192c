using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars
{
    /// <summary>
    /// What the pack windows do with the packs of a server.
    /// </summary>
    public interface IAvatarsPackRepository
    {
        Task<CallResult<AvatarsPack>> Get(BLBaseGUID id);

        Task<bool> SetStandard(AvatarsPack pack);

        Task<bool> SetSystem(AvatarsPack pack);

        Task<bool> Publish(PublishAvatarPacksArgs args);
    }
}
