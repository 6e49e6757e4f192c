using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory
{
    /// <summary>
    /// Where a tournament's chat history comes from.
    /// </summary>
    public interface IChatHistoryService
    {
        Task<CallResult<BLRoomChatHistory>> GetTournamentChatHistory(BLBaseGUID tournamentId);
    }

    /// <summary>
    /// What the chat history window of a tournament opens with: the tournament, and the table,
    /// hand and nickname to show first.
    /// </summary>
    internal class ChatHistoryTournamentParams
    {
        public IChatHistoryService ChatHistoryService { get; set; }

        public BLBaseGUID TournamentId { get; set; }

        public string TournamentName { get; set; }

        public string TournamentTypeName { get; set; }

        public long? HandNumber { get; set; }

        public string SelectedTableName { get; set; }

        public string SelectedNickname { get; set; }
    }

    public class BLRoomChatHistory
    {
        public List<BLGameChatHistory> GamesChatHistory { get; set; } = new List<BLGameChatHistory>();
    }

    /// <summary>
    /// The chat of one table.
    /// </summary>
    public class BLGameChatHistory
    {
        public string Name { get; set; }

        public List<BLChatMessage> Messages { get; set; } = new List<BLChatMessage>();

        public bool ContainsSender(string nickname)
        {
            return Messages.Any(message => string.Equals(message.Sender, nickname, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class BLChatMessage
    {
        public DateTime Date { get; set; }

        public string Sender { get; set; }

        public string Text { get; set; }

        public long? HandNumber { get; set; }
    }
}
