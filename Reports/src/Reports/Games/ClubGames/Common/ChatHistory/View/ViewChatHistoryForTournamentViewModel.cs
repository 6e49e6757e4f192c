/*
 * Loads a tournament's chat history, shows it as one entry per game table (plus a merged "All"
 * entry when there are two or more tables), and lets the user narrow the tables by sender
 * nickname. Construction only copies parameters and sets the initial flags; Load must run
 * afterwards to fetch the history through the service carried in the parameters and build the
 * lists. The view model keeps the full table list in tables and binds the view to FilteredTables,
 * which each nickname change replaces. Setting Nickname to a new value re-filters the tables and
 * tries to keep the current selection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory.View
{
    internal class ViewChatHistoryForTournamentViewModel : BaseLoadingViewModel, IAsyncLoadViewModel
    {
        private readonly ChatHistoryTournamentParams chatHistoryParams;
        /// <summary>
        /// When set, the text of the first chat message carrying this hand number is attached to
        /// the selected table after loading.
        /// </summary>
        private readonly long? handNumber;

        private string tournamentName;
        private ObservableCollection<ChatHistoryTableViewModel> tables;
        private ObservableCollection<ChatHistoryTableViewModel> filteredTables;

        private ChatHistoryTableViewModel selectedTable;
        /// <summary>
        /// Per-table history sorted by table name; it is the source for the table entries, the
        /// nickname filter and the merged "All" entry.
        /// </summary>
        private ICollection<BLGameChatHistory> tournamentChatHistory;

        private string nickname;
        private bool isNotFoundNickname;
        private bool isNoMessages;
        private bool isEnabledNickname;
        private string caption;

        public ViewChatHistoryForTournamentViewModel(ChatHistoryTournamentParams chatHistoryParams)
        {
            this.chatHistoryParams = chatHistoryParams;
            this.handNumber        = chatHistoryParams.HandNumber;
            TournamentName = chatHistoryParams.TournamentName;

            IsNotFoundNickname = false;
            IsNoMessages       = false;
            IsEnabledNickname  = true;
            Caption            = chatHistoryParams.TournamentTypeName + " " + TournamentName;
        }
        
        public async Task Load()
        {
            var roomHistory =
                await chatHistoryParams.ChatHistoryService.GetTournamentChatHistory(chatHistoryParams.TournamentId);
            // On a failed load the tables stay null, the view shows "no messages" and the nickname
            // box is disabled.
            if (roomHistory.IsLoaded)
                SetChatHistory(roomHistory.Value);
            else
            {
                IsNoMessages = true;
                IsEnabledNickname = false;
            }
        }

        public string TournamentName
        {
            get => tournamentName;
            set => SetPropertyValue(ref tournamentName, value);
        }

        public string Caption
        {
            get => caption;
            set => SetPropertyValue(ref caption, value);
        }

        public ObservableCollection<ChatHistoryTableViewModel> FilteredTables
        {
            get => filteredTables;
            set => SetPropertyValue(ref filteredTables, value);
        }

        public ChatHistoryTableViewModel SelectedTable
        {
            get => selectedTable;
            set => SetPropertyValue(ref selectedTable, value);
        }

        public string Nickname
        {
            get => nickname;
            set
            {
                if (SetPropertyValue(ref nickname, value))
                    NicknameChanged();
            }
        }

        public bool IsNoMessages
        {
            get => isNoMessages;
            set => SetPropertyValue(ref isNoMessages, value);
        }

        public bool IsEnabledNickname
        {
            get => isEnabledNickname;
            set => SetPropertyValue(ref isEnabledNickname, value);
        }

        public bool IsNotFoundNickname
        {
            get => isNotFoundNickname;
            set => SetPropertyValue(ref isNotFoundNickname, value);
        }

        private void SetChatHistory(BLRoomChatHistory roomChatHistory)
        {
            // A null history becomes an empty list, so the later Count, Select and foreach calls
            // still work and simply yield no tables.
            tournamentChatHistory = roomChatHistory != null
                ? roomChatHistory.GamesChatHistory.OrderBy(table => table.Name).ToList()
                : new List<BLGameChatHistory>();

            tables = GetTables();
            FilteredTables = tables;
            // Falls back to the first entry when the requested table name is absent; with no
            // tables SelectedTable ends up null.
            SelectedTable = SelectTableByName(chatHistoryParams.SelectedTableName) ?? FilteredTables.FirstOrDefault();
            if (SelectedTable != null && handNumber != null)
            {
                // Tables are searched in name order and the first match wins: if table "A" has no
                // message for hand 5 and "B" does, B's text is used, and it is still assigned to
                // the selected table.
                var messageWithHandNumber = tournamentChatHistory.Select(messages =>
                    messages.Messages.FirstOrDefault(hand => hand.HandNumber == handNumber))
                    .FirstOrDefault(message => message != null)?.Text;
                
                SelectedTable.MessageWithHandNumber = messageWithHandNumber;
            }

            // Nickname is only applied when the selected table has messages; assigning it runs the
            // nickname filter straight away.
            IsNoMessages = SelectedTable == null || string.IsNullOrEmpty(SelectedTable.ChatMessages);
            IsEnabledNickname = !IsNoMessages;
            if (IsEnabledNickname)
                Nickname = chatHistoryParams.SelectedNickname;
        }

        private ObservableCollection<ChatHistoryTableViewModel> GetTables()
        {
            var chatByTable = tournamentChatHistory
                .Select(chat => new ChatHistoryTableViewModel(chat.Messages, chat.Name)).ToList();

            // The "All" entry is added only for two or more tables and is sorted by its name
            // together with the real tables.
            if (tournamentChatHistory.Count > 1)
                chatByTable.Add(AddTableForAllMessages());

            return new ObservableCollection<ChatHistoryTableViewModel>(chatByTable.OrderBy(table => table.TableName));
        }

        private ObservableCollection<ChatHistoryTableViewModel> FilterTables(ICollection<BLGameChatHistory> tablesChatHistory)
        {
            // Keeps the existing entry instances whose names appear in the matching tables'
            // history, so their state carries over.
            var tablesFilter = tables.Where(table => tablesChatHistory.Any(tableChat => tableChat.Name == table.TableName))
                .ToList();

            // The check uses the full history count, so "All" is still added when the filter
            // leaves a single table, and it holds every tournament message, not only those of
            // matching tables.
            if (tournamentChatHistory.Count > 1)
                tablesFilter.Add(AddTableForAllMessages());

            return new ObservableCollection<ChatHistoryTableViewModel>(tablesFilter.OrderBy(table => table.TableName));
        }

        private ChatHistoryTableViewModel AddTableForAllMessages()
        {
            // Builds a new entry on every call from all tables' messages merged and ordered by
            // date.
            return new ChatHistoryTableViewModel(tournamentChatHistory.SelectMany(message => message.Messages)
                .OrderBy(message => message.Date)
                .ToList(), "All");
        }
        
        private void NicknameChanged()
        {
            ICollection<BLGameChatHistory> tableMessages = new List<BLGameChatHistory>();
            foreach (var tournamentTable in tournamentChatHistory)
            {
                // An empty nickname matches every table, so clearing the box restores the full
                // list.
                if (nickname.Length == 0 || tournamentTable.ContainsSender(Nickname))
                    tableMessages.Add(tournamentTable);
            }

            // With no matching table the list is cleared and the not-found flag raised;
            // SelectedTable keeps its previous value.
            if (tableMessages.Count != 0)
            {
                // The current selection is read before FilteredTables is replaced; the selected
                // table is kept if it still matches, otherwise the first filtered entry is chosen.
                var selectedTableMessages = tableMessages.FirstOrDefault(table => table.Name == SelectedTable?.TableName);
                FilteredTables = FilterTables(tableMessages);
                IsNotFoundNickname = false;
                SelectedTable =  selectedTableMessages != null 
                    ? SelectTableByName(selectedTableMessages.Name)
                    : FilteredTables.FirstOrDefault();
            }
            else
            {
                FilteredTables = null;
                IsNotFoundNickname = true;
            }
        }
        
        private ChatHistoryTableViewModel SelectTableByName(string tableName)
        {
            // Searches only the filtered list and returns null when no entry has that exact name.
            return FilteredTables.FirstOrDefault(table => table.TableName.Equals(tableName));
        }
    }
}
