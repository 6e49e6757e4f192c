/*
 * Reads and writes the common game configuration through the server. The getter issues
 * GET_COMMON_GAME_CONFIG, takes the single converter object from a loaded response and builds the
 * domain CommonGameConfig from it. The setter turns a CommonGameConfig into its transport form and
 * sends it with SET_COMMON_GAME_CONFIG. The server used by both calls is the one passed to the
 * base repository constructor.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts.Transport;
using System.Linq;
using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    internal class TimeoutsSettingsRepository : BaseRepository
    {
        public TimeoutsSettingsRepository(IServer server)
            : base(server)
        {
        }

        public async Task<CallResult<CommonGameConfig>> GetPokerTimeoutSettings()
        {
            var response = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_COMMON_GAME_CONFIG, this.server, typeof(CommonGameConfigTransportConverter));
            CallResult<CommonGameConfig> result;

            if (response.IsLoaded)
            {
                // Single throws when the loaded response holds no object or more than one, so
                // exactly one config is expected; CreateAsync then checks feature flags against
                // the same server.
                result = new CallResult<CommonGameConfig>(await response.Objects.Cast<CommonGameConfigTransportConverter>().Single().CreateAsync());
            }
            else
            {
                // A response that is not loaded gives CallResult.Empty, so callers must check the
                // result before using the config.
                result = CallResult<CommonGameConfig>.Empty;
            }

            return result;
        }

        public async Task<AsyncCallEventArgs> SetPokerTimeoutSettings(CommonGameConfig settings)
        {
            // The call's event arguments are returned as they are; nothing here checks whether the
            // save succeeded.
            return await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_COMMON_GAME_CONFIG, this.server, new object[] { CommonGameConfigTransportConverter.CovertToTransport(settings) }, typeof(BLPokerTimeoutsSettings));
        }
    }
}
