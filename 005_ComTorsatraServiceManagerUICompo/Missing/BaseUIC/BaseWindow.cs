using System.Windows;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Base of the program's WPF windows, bound to their view model.
    /// </summary>
    public class BaseWindow : Window
    {
        public BaseWindow(BaseViewModel viewModel)
        {
            DataContext = viewModel;
        }
    }
}
