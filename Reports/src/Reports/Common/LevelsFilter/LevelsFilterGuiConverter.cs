/*
 * Loads player level names from the repository and initialises the LevelsFilter held as this
 * converter's Value. It returns false when nothing was loaded.
 */
using System.Linq;
using System.Threading.Tasks;

using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.LevelsFilter {
  class LevelsFilterGuiConverter : ListSelectorGUIConverter, IAsyncLoader
  {
    private readonly PlayerLevelRepository playerLevelRepository;

    public LevelsFilterGuiConverter(PlayerLevelRepository playerLevelRepository)
    {
      this.playerLevelRepository = playerLevelRepository;
    }

    private LevelsFilter LevelsFilter { get { return (LevelsFilter) Value; } }

    async Task<bool> IAsyncLoader.Load() {
      var result = await playerLevelRepository.GetPlayerLevelNames();
      
      if (!result.IsLoaded) {
        return false;
      }

      // Only the first loaded object is used; an empty collection makes First throw.
      var playerLevelName = result.Objects.Cast<BLPlayerLevelNames>().First();
      LevelsFilter.Init(playerLevelName);

      return true;
    }
  }
}
