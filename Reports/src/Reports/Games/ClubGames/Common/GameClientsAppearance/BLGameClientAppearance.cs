/*
 * Groups the six appearance sections that apply to one face: my games highlighting, highlighting
 * of games in the list, tournament status coloring, games filter appearance, other appearance, and
 * windfall tile highlighting. An instance can be built with starting sections derived from server
 * constants, or assembled from sections the caller already holds. Face and every section are
 * get-only, so they cannot be reassigned after construction; only the section objects themselves
 * can still change.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesFilterAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesInListHighlighting;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.HighlightWindfallTiles;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.MyGamesHighlighting;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.OtherAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.TournamentStatusColoring;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    public class BLGameClientAppearance
    {
        /// <summary>
        /// Uses an empty face name, with sections built from server constants as in the next
        /// constructor.
        /// </summary>
        public BLGameClientAppearance(IServer server)
           : this(string.Empty, server) {}

        public BLGameClientAppearance(string face, IServer server)
        {
            Face = face;
            // Constants are read once from a new session context on the server; appearance types
            // feed my-games highlighting and the players-choice level visibility feeds the
            // other-appearance section, while the remaining sections use their parameterless
            // constructors.
            var constants = new SessionContext(server).Constants;

            var types = constants.GameClientAppearanceTypes;
            MyGamesHighlighting = new BLGameClientMyGamesHighlighting(types);
            GamesInListHighlighting = new BLGameClientGamesInListHighlighting();
            TournamentStatusColoring = new BLGameClientTournamentStatusColoring();
            GamesFilterAppearance = new BLGameClientGamesFilterAppearance();
            OtherAppearance = new BLGameClientOtherAppearance(constants.LevelsVisibility.PlayersChoice);
            WindfallTilesHighlighting = new BLGameClientWindfallTilesHighlighting();
        }

        /// <summary>
        /// Stores the given sections as they are, with no null checks, for example when settings
        /// already exist for a face.
        /// </summary>
        public BLGameClientAppearance(string face, 
            BLGameClientMyGamesHighlighting myGamesHighlighting,
            BLGameClientGamesInListHighlighting gamesInListHighlighting,
            BLGameClientTournamentStatusColoring tournamentStatusColoring,
            BLGameClientGamesFilterAppearance gamesFilterAppearance,
            BLGameClientOtherAppearance otherAppearance,
            BLGameClientWindfallTilesHighlighting windfallTilesHighlighting)
        {
            Face = face;
            MyGamesHighlighting = myGamesHighlighting;
            GamesInListHighlighting = gamesInListHighlighting;
            TournamentStatusColoring = tournamentStatusColoring;
            GamesFilterAppearance = gamesFilterAppearance;
            OtherAppearance = otherAppearance;
            WindfallTilesHighlighting = windfallTilesHighlighting;
        }

        /// <summary>
        /// Name of the face these settings belong to; the server-only constructor leaves it empty.
        /// </summary>
        public string Face { get; }

        public BLGameClientMyGamesHighlighting MyGamesHighlighting { get; }

        public BLGameClientGamesInListHighlighting GamesInListHighlighting { get; }

        public BLGameClientTournamentStatusColoring TournamentStatusColoring { get; }

        public BLGameClientGamesFilterAppearance GamesFilterAppearance { get; }

        public BLGameClientOtherAppearance OtherAppearance { get; }

        public BLGameClientWindfallTilesHighlighting WindfallTilesHighlighting { get; }
    }
}
