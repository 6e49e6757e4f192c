/*
 * View model for the avatar usage window. It loads the statistics from the repository, shows the
 * loading state meanwhile, and turns each entity into a grid row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics.View
{
    internal class AvatarsUsageStatsViewModel : BaseLoadingViewModel, IAsyncLoadViewModel
    {
        private readonly AvatarsPackRepository repository;
        private List<StatsItemViewModel> rows;

        public AvatarsUsageStatsViewModel(AvatarsPackRepository repository)
        {
            this.repository = repository;
        }

        public List<StatsItemViewModel> Rows
        {
            get => rows;
            // SetPropertyValue raises the change notification, which makes the window's grid refit
            // its columns.
            set => SetPropertyValue(ref rows, value);
        }

        /// <summary>
        /// Sets IsLoading around the repository call and clears it before the rows are built, so
        /// the grid is filled after the loading indicator goes away.
        /// </summary>
        public async Task Load()
        {
            IsLoading = true;
            var stats = await repository.GetStatistics();
            IsLoading = false;
            // Maps each entity of the result's Value to a row, keeping the repository's order.
            Rows = stats.Value.Select(StatsItemViewModel.Create).ToList();
        }
    }
}
