/*
 * Builds a business-logic game client appearance from its transport form. It starts three
 * asynchronous conversions together and waits for all of them, then runs three synchronous
 * conversions. Session constants and the server are shared by these conversions.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport {
    using System.Threading.Tasks;
    using MyGamesHighlighting;
    using GamesInListHighlighting;
    using HighlightWindfallTiles;
    using GamesFilterAppearance;
    using TournamentStatusColoring;
    using OtherAppearance;
    using TransportLayer;
    using BizLogic;
    using Com.Torsatra.ServiceManager.Reports.Common;

    public class GameClientAppearanceTransportConverter {
        private readonly TGameClientAppearance transport;
        private readonly IServer server;

        public GameClientAppearanceTransportConverter(TGameClientAppearance transport, IServer server) {
            this.transport = transport;
            this.server = server;
        }

        public async Task<BLGameClientAppearance> CreateAsync() {
            // The constants are read once. Their client types go to the tile and my-games
            // conversions, and the full set goes to the other-appearance conversion.
            var constants = new SessionContext(server).Constants;
            var clientTypes = constants.GameClientAppearanceTypes;
            // These tasks are started without awaiting, so all three run concurrently.
            var gamesInListHighlighting = TransportConverter.CreateAsync(transport.gamesInListHighlighting, server);
            var gamesFilterAppearance = TransportConverter.CreateAsync(transport.gamesFilterAppearance, server);
            var windfallTilesHighlighting = TransportConverter.CreateAsync(transport.tileImageHighlighting, clientTypes, server);
            // If any conversion fails, this await rethrows and nothing is built. Once it
            // completes, the later Result reads return at once without blocking.
            await Task.WhenAll(gamesInListHighlighting, gamesFilterAppearance, windfallTilesHighlighting);

            var myGamesHighlighting = TransportConverter.Create(transport.myGamesHighlighting, clientTypes);
            var tournamentStatuses = TransportConverter.Create(transport.tournamentStatusColoring);
            var otherAppearance = TransportConverter.Create(transport.otherAppearanceSettings, constants);

            // The face value is passed through unconverted.
            return new BLGameClientAppearance(
                transport.face,
                myGamesHighlighting,
                gamesInListHighlighting.Result,
                tournamentStatuses,
                gamesFilterAppearance.Result,
                otherAppearance,
                windfallTilesHighlighting.Result);
        }
    }
}
