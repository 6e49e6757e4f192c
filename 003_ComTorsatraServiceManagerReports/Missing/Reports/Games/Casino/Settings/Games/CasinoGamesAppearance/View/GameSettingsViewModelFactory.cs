using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View
{
    internal class GameSettingsViewModelFactory
    {
        private readonly IServer server;

        public GameSettingsViewModelFactory(IServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// The settings of a game of that type; a casino game's for the given wallet.
        /// </summary>
        public GameSettingsViewModel Create(CasinoGameClientAppearanceType type, BLBaseGUID id, BLBaseGUID wallet)
        {
            return new GameSettingsViewModel(type, id, wallet, new CasinoGamesSettingsRepository(server), new RemoteGamesRepository(server));
        }
    }
}
