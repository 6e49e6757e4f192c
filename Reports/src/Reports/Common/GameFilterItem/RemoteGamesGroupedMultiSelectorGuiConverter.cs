/*
 * Grouped multi-selector converter for remote games. It only changes the text shown when no items
 * match the filter.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem;

internal class RemoteGamesGroupedMultiSelectorGuiConverter : GroupedMultiSelectorGuiConverter
{
    public RemoteGamesGroupedMultiSelectorGuiConverter()
    {
        checkedListBoxControl.ItemsNotFoundText = "No games or remote systems match current filter";
    }
}
