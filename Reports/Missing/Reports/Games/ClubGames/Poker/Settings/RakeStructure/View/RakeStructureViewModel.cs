using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.RakeStructure.View
{
    /// <summary>
    /// The rake structure window's view model; its window declares no elements.
    /// </summary>
    internal class RakeStructureViewModel : BaseViewModel
    {
    }
}
