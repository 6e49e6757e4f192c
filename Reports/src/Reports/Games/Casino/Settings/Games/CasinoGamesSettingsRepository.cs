/*
 * Reads and writes the settings of one casino game table through asynchronous service calls to the
 * server held by the base repository. A read returns the settings wrapped in a call result. A
 * write reports only whether the call loaded.
 */
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.Transport;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    public class CasinoGamesSettingsRepository : BaseRepository {
        public CasinoGamesSettingsRepository(IServer server) : base(server) { }

        public async Task<CallResult<CasinoGameSettings>> GetCasinoGameSettings(BLBaseGUID gameTableId) {
            var results = await SimplifiedServiceCall.AsyncCallTask(
                MethodIdCM.GET_CASINO_GAME_SETTINGS,
                server,
                new object[] {gameTableId},
                typeof(CasinoGameSettingsTransportConverter)
            );
            // If the call loaded, exactly one converter object is expected, since Single throws on
            // zero or several. That object is then asynchronously turned into settings. Otherwise
            // the empty result is returned.
            return results.IsLoaded
                       ? new CallResult<CasinoGameSettings>(await results.Objects.Cast<CasinoGameSettingsTransportConverter>().Single().CreateAsync())
                       : CallResult<CasinoGameSettings>.Empty;
        }

        public async Task<bool> SetCasinoGameSettings(CasinoGameSettings settings) {
            var results = await SimplifiedServiceCall.AsyncCallTask(
                MethodIdCM.SET_CASINO_GAME_SETTINGS,
                server,
                new object[] {settings.ConvertToTransport()}
            );
            // Returns true only when the call loaded. No other response content is read.
            return results.IsLoaded;
        }
    }
}
