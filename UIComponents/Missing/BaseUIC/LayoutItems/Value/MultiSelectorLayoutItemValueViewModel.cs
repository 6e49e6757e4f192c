using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutItems.Value
{
    /// <summary>
    /// A layout item's value that loads from the server before it is shown; false when that failed.
    /// </summary>
    public interface IAsyncLoadItemValueViewModel
    {
        Task<bool> Load();
    }
}

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.LayoutItems.Value.MultiSelector
{
    /// <summary>
    /// The value of a layout item edited with a multi selector.
    /// </summary>
    public class MultiSelectorLayoutItemValueViewModel<T> : BaseViewModel
    {
        private T value;

        public T Value
        {
            get { return value; }
            set { SetPropertyValue(ref this.value, value); }
        }
    }
}
