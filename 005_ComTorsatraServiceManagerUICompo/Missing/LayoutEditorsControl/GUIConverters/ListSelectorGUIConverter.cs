using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutEditorsControl.GUIConverters
{
    /// <summary>
    /// Editor of a filter property whose value is a list selector.
    /// </summary>
    public class ListSelectorGUIConverter
    {
        public virtual object Value { get; set; }
    }

    /// <summary>
    /// An editor that loads its items from the server before it is shown; false when that failed.
    /// </summary>
    public interface IAsyncLoader
    {
        Task<bool> Load();
    }
}
