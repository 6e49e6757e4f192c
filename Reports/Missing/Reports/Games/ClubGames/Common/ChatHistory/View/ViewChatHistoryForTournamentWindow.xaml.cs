/*
 * Code-behind of the tournament chat history window: hands its view model to BaseWindow, then
 * builds the XAML content.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.ChatHistory.View
{
    internal partial class ViewChatHistoryForTournamentWindow : BaseWindow
    {
        public ViewChatHistoryForTournamentWindow(ViewChatHistoryForTournamentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
