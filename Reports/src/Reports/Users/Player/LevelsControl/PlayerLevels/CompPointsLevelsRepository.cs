/*
 * Wraps the server call that fetches payout details for one player level. The request is tagged
 * with the level-benefit payout type, and the response is read as PlayerLevelPayoutDetails
 * objects.
 */
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Details;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels;

internal class CompPointsLevelsRepository : BaseRepository
{
    public CompPointsLevelsRepository(IServer server) : base(server)
    {
    }

    public Task<AsyncCallEventArgs> GetPayoutDetails(BLBaseGUID playerLevelId)
    {
        // The task completes with the raw call result; callers check IsLoaded and cast Objects
        // themselves.
        return SimplifiedServiceCall.AsyncCallTask(
            MethodIdCM.GET_PROMOTION_PAYOUT_DETAILS,
            server,
            new object[] { Constants.PromotionPayoutDetailsTypeIds.LevelBenefit, playerLevelId },
            typeof(PlayerLevelPayoutDetails)
        );
    }
}
