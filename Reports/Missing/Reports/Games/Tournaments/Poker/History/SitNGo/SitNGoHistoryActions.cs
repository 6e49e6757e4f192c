/*
 * Two single-selection actions on a sit'n'go history row. One opens a window with the sit'n'go's
 * chat history; the other opens a window for sending a chat message to its tables. Each builds its
 * view model in a static CreateViewModel from the row's server, Guid and name. Execute then shows
 * a new window without waiting for it to close.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.SendChatMessage.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.SitNGo
{
    /// <summary>
    /// Shows the chat of the chosen sit'n'go, table by table.
    /// </summary>
    internal class ViewChatHistoryForTournamentAction : SingleSelectionAction
    {
        protected override string Permission => "View tournament chat history";

        public override string GetCaption()
        {
            return "View chat history";
        }

        /// <summary>
        /// Being static, it needs no action instance; TournamentTypeName fixes the label as
        /// sit'n'go.
        /// </summary>
        public static ViewChatHistoryForTournamentViewModel CreateViewModel(BLSitNGoHistory tournament)
        {
            return new ViewChatHistoryForTournamentViewModel(new ChatHistoryTournamentParams
            {
                ChatHistoryService = new TournamentChatService(tournament.Server),
                TournamentId = tournament.Guid,
                TournamentName = tournament.Name,
                TournamentTypeName = "Sit'n'go",
                SelectedNickname = string.Empty
            });
        }

        protected override void Execute(BLBase selectedObject)
        {
            // The cast throws InvalidCastException if the selected row isn't a BLSitNGoHistory.
            new ViewChatHistoryForTournamentWindow(CreateViewModel((BLSitNGoHistory)selectedObject)).Show();
        }
    }

    /// <summary>
    /// Sends a message to the chat of every table of the chosen sit'n'go.
    /// </summary>
    internal class SendMessageToTournamentTablesAction : SingleSelectionAction
    {
        protected override string Permission => "Send message to tournament tables";

        public override string GetCaption()
        {
            return "Send message to tables";
        }

        public static SendChatMessageViewModel CreateViewModel(BLSitNGoHistory tournament)
        {
            return new SendChatMessageViewModel(new TournamentChatService(tournament.Server), tournament.Guid, tournament.Name);
        }

        protected override void Execute(BLBase selectedObject)
        {
            // Same cast as the chat history action; each call opens a separate window.
            new SendChatMessageWindow(CreateViewModel((BLSitNGoHistory)selectedObject)).Show();
        }
    }
}
