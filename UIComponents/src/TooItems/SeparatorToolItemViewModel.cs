/*
 * A marker type with no members of its own; ToolItemTemplateSelector gives it
 * SeparatorItemTemplate.
 */
namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public class SeparatorToolItemViewModel : BaseToolItemViewModel
    {
    }
}
