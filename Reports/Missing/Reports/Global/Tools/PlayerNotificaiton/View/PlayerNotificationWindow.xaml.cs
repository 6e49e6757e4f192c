/*
 * Code-behind of the player notification window. It keeps view-model state in step with two XAML
 * selections: the players picked in the user search, and the language tab being left, so the
 * message content can react to it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User.View;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    public partial class PlayerNotificationWindow : BaseWindow
    {
        private readonly PlayerNotificationViewModel viewModel;

        internal PlayerNotificationWindow(PlayerNotificationViewModel viewModel) : base(viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// The list's selected users are the search's SelectedFoundUsers.
        /// </summary>
        private void OnFoundUsersSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selected = viewModel.FindMultiUsersViewModel.SelectedFoundUsers;

            // Removals are applied before additions. OfType skips items that are not
            // FoundUserViewModel.
            foreach (var user in e.RemovedItems.OfType<FoundUserViewModel>())
            {
                selected.Remove(user);
            }
            foreach (var user in e.AddedItems.OfType<FoundUserViewModel>())
            {
                selected.Add(user);
            }
        }

        /// <summary>
        /// Tells the content which language tab was left.
        /// </summary>
        private void OnLanguageSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles, so selectors nested inside a tab also raise it here. Only
            // the tab control's own changes pass this check.
            if (e.OriginalSource == sender)
            {
                // The command gets null when nothing was removed, as on the first selection.
                viewModel.MessageContentViewModel.SelectionChangedCommand.Execute(e.RemovedItems.OfType<MessageViewModel>().FirstOrDefault());
            }
        }
    }
}
