/*
 * Grouped multi-select view model for games keyed by a single name.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem.View;

internal class GamesMultiSelectViewModel : BaseGamesMultiSelectViewModel<string>
{
}
