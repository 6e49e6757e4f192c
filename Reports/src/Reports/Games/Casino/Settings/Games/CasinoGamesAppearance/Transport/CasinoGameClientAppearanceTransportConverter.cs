/*
 * Wraps the transport-to-model conversions in CasinoGameAppearanceExtensions around a single
 * transport object. The list-config constructor keeps the transport and the server so that
 * CreateAsync converts on demand. The select-games constructor converts right away and exposes the
 * result through GroupedGameClientAppearances.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.Transport {
    internal class CasinoGameClientAppearanceTransportConverter {
        private readonly TGamesClientAppearanceGamesListConfig casinoGamesAppearance;
        private readonly IServer server;

        public CasinoGameClientAppearanceTransportConverter(TGamesClientAppearanceGamesListConfig casinoGamesAppearance, IServer server) {
            this.casinoGamesAppearance = casinoGamesAppearance;
            this.server = server;
        }

        public CasinoGameClientAppearanceTransportConverter(TGameClientAppearanceSelectGames gameClientAppearanceSelectGames, IServer server) {
            // Converted at construction, so the groups are built and sorted once.
            GroupedGameClientAppearances = gameClientAppearanceSelectGames.Create(server);
        }

        public Task<CasinoGameAppearanceListConfig> CreateAsync() {
            return casinoGamesAppearance.CreateAsync(server);
        }

        public IReadOnlyList<GroupedGameClientAppearance> GroupedGameClientAppearances { get; }
    }
}
