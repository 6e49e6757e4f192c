/*
 * Reads named dictionaries from the session. Each getter passes one of the key constants to the
 * session's dictionary store and returns the id-to-text map it gives.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    /// <summary>
    /// The server's dictionaries a table group is set up from: who may chat, the poker game
    /// types and the bad beat jackpots.
    /// </summary>
    internal class RestrictionsService
    {
        /// <summary>
        /// The keys are public so that other code can look up the same dictionaries, as
        /// BLPokerTableGroup does with GAME_TYPES.
        /// </summary>
        public const string CHAT_ACCESSIBILITY = "DYID_CHAT_ACCESSIBILITY";
        public const string GAME_TYPES = "DYID_POKER_GAME_TYPES";
        public const string BAD_BEAT_JACKPOTS = "DYID_BAD_BEAT_JACKPOTS";

        private readonly SessionContext sessionContext;

        public RestrictionsService(IServer server)
        {
            // Each service makes its own SessionContext from the server it was given.
            sessionContext = new SessionContext(server);
        }

        public IReadOnlyDictionary<BLBaseGUID, string> GetChatDictionary()
        {
            return sessionContext.Dictionaries.GetDictionary(CHAT_ACCESSIBILITY);
        }

        public IReadOnlyDictionary<BLBaseGUID, string> GetGameTypes()
        {
            return sessionContext.Dictionaries.GetDictionary(GAME_TYPES);
        }

        public IReadOnlyDictionary<BLBaseGUID, string> GetBadBeatJackpots()
        {
            return sessionContext.Dictionaries.GetDictionary(BAD_BEAT_JACKPOTS);
        }
    }
}
