using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    /// <summary>
    /// Tool item with a caption and an icon.
    /// </summary>
    public abstract class ToolItem : BaseToolItemViewModel
    {
        protected ToolItem(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public ReportIcon IconType { get; set; }
    }
}
