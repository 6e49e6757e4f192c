/*
 * Checks the tournament chat history view model against a stub service returning two tables. The
 * test expects a merged "All" table in time order and tables sorted by name. It also expects the
 * initial selection to follow the requested table and hand number, and a nickname filter that
 * ignores case and yields no tables when nobody matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory.View;
using Xunit;

namespace ServiceManager.Tests
{
    public class ChatHistoryTests
    {
        /// <summary>
        /// T2 is returned before T1 so that the sorting is visible. Messages at minutes 1 and 3 on
        /// T2 and minute 2 on T1 make the All table interleave them as hi, hello, gg.
        /// </summary>
        private class Service : IChatHistoryService
        {
            public Task<CallResult<BLRoomChatHistory>> GetTournamentChatHistory(BLBaseGUID tournamentId)
            {
                BLChatMessage Message(int minute, string sender, string text, long? hand = null) => new BLChatMessage { Date = new DateTime(2024, 1, 1, 10, minute, 0), Sender = sender, Text = text, HandNumber = hand };

                return Task.FromResult(new CallResult<BLRoomChatHistory>(new BLRoomChatHistory
                {
                    GamesChatHistory =
                    {
                        new BLGameChatHistory { Name = "T2", Messages = { Message(1, "ann", "hi"), Message(3, "ann", "gg", 42) } },
                        new BLGameChatHistory { Name = "T1", Messages = { Message(2, "Bob", "hello") } }
                    }
                }));
            }
        }

        [Fact]
        public async Task TablesGetAnAllTableAndTheNicknameFilterKeepsTheTablesWhereItWrote()
        {
            var viewModel = new ViewChatHistoryForTournamentViewModel(new ChatHistoryTournamentParams
            {
                ChatHistoryService = new Service(), TournamentName = "Sunday", TournamentTypeName = "MTT", HandNumber = 42, SelectedTableName = "T2", SelectedNickname = ""
            });

            // Load fetches the history from the service and builds the table list.
            await viewModel.Load();

            Assert.Equal("MTT Sunday", viewModel.Caption);
            Assert.Equal(new[] { "All", "T1", "T2" }, viewModel.FilteredTables.Select(table => table.TableName));
            // SelectedTableName T2 plus HandNumber 42 picks table T2 and its hand-42 message "gg".
            Assert.Equal(("T2", "gg"), (viewModel.SelectedTable.TableName, viewModel.SelectedTable.MessageWithHandNumber));
            Assert.Equal(new[] { "hi", "hello", "gg" }, viewModel.FilteredTables[0].ChatMessages.Split('\n').Select(line => line.Split(new[] { ": " }, StringSplitOptions.None)[1]));

            // "bob" matches sender "Bob" regardless of case. T2 has only ann's messages, so it
            // drops out, and the selection falls back to All.
            viewModel.Nickname = "bob";

            Assert.Equal(new[] { "All", "T1" }, viewModel.FilteredTables.Select(table => table.TableName));
            Assert.Equal("All", viewModel.SelectedTable.TableName);

            // With no matching sender, FilteredTables becomes null instead of empty, and
            // IsNotFoundNickname is raised.
            viewModel.Nickname = "eve";

            Assert.Null(viewModel.FilteredTables);
            Assert.True(viewModel.IsNotFoundNickname);
        }
    }
}
