/*
 * Defines the transport shapes of tournament chat and a repository that calls three server
 * methods, named by MethodId, through SimplifiedServiceCall. GetTournamentChatHistory turns each
 * TGameChatHistory the server returns into a BLGameChatHistory with its messages. FindTables lists
 * the tournament's tables, and Send posts a message built by the args' CreateTransport. Each
 * method reads the call's IsLoaded flag first: a failed call gives CallResult.Empty, or false for
 * Send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.SendChatMessage;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TChatMessage
    {
        public DateTime date;

        public string sender;

        public string text;

        public long? handNumber;
    }

    /// <summary>
    /// The chat of one table of a tournament; its id is the table's.
    /// </summary>
    public class TGameChatHistory : TBaseObject
    {
        public TGuid tournament;

        public string name;

        public TChatMessage[] messages;
    }
}

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory
{
    /// <summary>
    /// Each id's name is its field's own name, through nameof; the second argument is the readable
    /// description.
    /// </summary>
    internal static class TournamentChatMethodIds
    {
        public static readonly MethodId GET_TOURNAMENT_CHAT_HISTORY = new MethodId(nameof(GET_TOURNAMENT_CHAT_HISTORY), "Get tournament chat history");

        public static readonly MethodId FIND_TOURNAMENT_TABLES = new MethodId(nameof(FIND_TOURNAMENT_TABLES), "Find tournament tables");

        public static readonly MethodId SEND_MESSAGE_TO_CHAT_OF_TABLE = new MethodId(nameof(SEND_MESSAGE_TO_CHAT_OF_TABLE), "Send message to chat of table");
    }

    /// <summary>
    /// The chats of a tournament's tables: read by table, and written to by the operator.
    /// </summary>
    internal class TournamentChatService : BaseRepository, IChatHistoryService
    {
        public TournamentChatService(IServer server) : base(server)
        {
        }

        public async Task<CallResult<BLRoomChatHistory>> GetTournamentChatHistory(BLBaseGUID tournamentId)
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(TournamentChatMethodIds.GET_TOURNAMENT_CHAT_HISTORY, server, tournamentId.PrepareGuid());
            if (!result.IsLoaded)
            {
                // A failed call yields Empty rather than a partly built history.
                return CallResult<BLRoomChatHistory>.Empty;
            }

            var history = new BLRoomChatHistory();
            // OfType skips returned objects of other types. Only the name and messages are copied;
            // the table's id and its tournament are not kept.
            history.GamesChatHistory.AddRange(result.Objects.OfType<TGameChatHistory>().Select(chat => new BLGameChatHistory
            {
                Name = chat.name,
                Messages = (chat.messages ?? new TChatMessage[0]).Select(message => new BLChatMessage { Date = message.date, Sender = message.sender, Text = message.text, HandNumber = message.handNumber }).ToList()
            }));
            return new CallResult<BLRoomChatHistory>(history);
        }

        public async Task<CallResult<IReadOnlyList<BLFoundTournamentTable>>> FindTables(BLBaseGUID tournamentId)
        {
            // The call is told to read BLFoundTournamentTable objects; Cast then throws if any
            // returned object is of another type.
            var result = await SimplifiedServiceCall.AsyncCallTask(TournamentChatMethodIds.FIND_TOURNAMENT_TABLES, server, new object[] { tournamentId.PrepareGuid() }, typeof(BLFoundTournamentTable));
            return result.IsLoaded ? new CallResult<IReadOnlyList<BLFoundTournamentTable>>(result.Objects.Cast<BLFoundTournamentTable>().ToList()) : CallResult<IReadOnlyList<BLFoundTournamentTable>>.Empty;
        }

        public async Task<bool> Send(BLSendMessageToChatOfTableArgs args)
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(TournamentChatMethodIds.SEND_MESSAGE_TO_CHAT_OF_TABLE, server, args.CreateTransport());
            // Only success is reported; nothing is read from the answer.
            return result.IsLoaded;
        }
    }
}
