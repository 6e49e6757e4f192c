using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF
{
    /// <summary>
    /// View model of a window that loads its data; IsLoading shows the loading indicator.
    /// </summary>
    public abstract class BaseLoadingViewModel : BaseValidateViewModel
    {
        private bool isLoading;

        public bool IsLoading
        {
            get { return isLoading; }
            set { SetPropertyValue(ref isLoading, value); }
        }
    }

    /// <summary>
    /// A view model its window loads when it is shown.
    /// </summary>
    public interface IAsyncLoadViewModel
    {
        Task Load();
    }

    public interface ILoadViewModel
    {
        void Load();
    }
}
