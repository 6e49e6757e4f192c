/*
 * Code-behind for a waiting-list window, plus a row view model for each waiting gamer. Each row
 * exposes the gamer's place, login and nickname, and a command that opens that gamer in an
 * explorer.
 */
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.GameMachinesList.WaitingList {
    internal partial class GameMachineWaitingListWindow {
        public GameMachineWaitingListWindow(GameMachineWaitingListViewModel viewModel) : base(viewModel) {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after the grid's item source is replaced, so column widths fit the new rows. It
        /// does nothing unless the view is a TableView.
        /// </summary>
        private void gridControlActivities_OnItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e) {
            if (GridControl.View is TableView tableView)
                tableView.BestFitColumns();
        }
    }

    internal class WaitingGamerViewModel : BaseViewModel {
        public WaitingGamerViewModel(Users.Common.BLGamer gamer, int place) {
            Place = place;
            Player = gamer.Login;
            Nickname = gamer.Nickname;

            // The lambda captures the gamer, so the command always opens the gamer this row was
            // built from.
            OpenExplorerCommand = new DelegateCommand(
                () => Common.OpenExplorerService.ExploreGamer(gamer)
            );
        }

        public int Place { get; }

        public string Player { get; }

        public string Nickname { get; }

        public System.Windows.Input.ICommand OpenExplorerCommand { get; }
    }
}
