/*
 * Holds one game's transport object and its server so that CreateAsync can later turn them into
 * GameClientAppearanceSettings through the game-level extension. That extension resolves the
 * category name and game type from the server's session and loads the game image.
 */
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.Transport {
    internal class GameClientAppearanceGameSettingsTransportConverter {
        private readonly TGameClientAppearanceGame transport;
        private readonly IServer server;

        public GameClientAppearanceGameSettingsTransportConverter(TGameClientAppearanceGame transport, IServer server) {
            this.transport = transport;
            this.server = server;
        }

        public Task<GameClientAppearanceSettings> CreateAsync() {
            return transport.CreateAsync(server);
        }
    }
}
