/*
 * A WPF window for sending a chat message; the view model goes to BaseWindow, then
 * InitializeComponent builds the XAML content.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.SendChatMessage.View
{
    internal partial class SendChatMessageWindow : BaseWindow
    {
        public SendChatMessageWindow(SendChatMessageViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
