/*
 * Fills a multi-selector for the levels filter with player level names that are loaded
 * asynchronously from the repository through the IAsyncLoadItemValueViewModel.Load entry point.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutItems.Value;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutItems.Value.MultiSelector;

using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.LevelsFilter;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.LevelsFilter.View
{
    internal class PlayerLevelsSelectorLayoutItemValueViewModel : MultiSelectorLayoutItemValueViewModel<LevelsFilter>, 
        IAsyncLoadItemValueViewModel
    {
        private readonly PlayerLevelRepository playerLevelRepository;

        public PlayerLevelsSelectorLayoutItemValueViewModel(PlayerLevelRepository playerLevelRepository)
        {
            this.playerLevelRepository = playerLevelRepository;
        }

        /// <summary>
        /// Returns false and leaves Value untouched when the repository reports the result as not
        /// loaded. Otherwise only the first returned object is used: First throws if Objects is
        /// empty, and Cast throws if that object is not a BLPlayerLevelNames.
        /// </summary>
        async Task<bool> IAsyncLoadItemValueViewModel.Load()
        {
            var result = await playerLevelRepository.GetPlayerLevelNames();
            if (!result.IsLoaded)
            {
                return false;
            }

            var playerLevelNames = result.Objects.Cast<BLPlayerLevelNames>().First();
            Value.Init(playerLevelNames);

            return true;
        }
    }
}
