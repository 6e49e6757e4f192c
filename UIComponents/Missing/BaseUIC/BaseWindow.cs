using System.Windows;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC
{
    /// <summary>
    /// Base of the program's WPF windows, bound to their view model: a loading view model loads
    /// once the window is shown, and an editing one closes the window when it asks to and is
    /// closed with it.
    /// </summary>
    public class BaseWindow : Window
    {
        public BaseWindow(BaseViewModel viewModel)
        {
            DataContext = viewModel;
            // Shown with Show() from the WinForms main loop, the window gets its keys through it.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(this);

            if (viewModel is BaseSaveViewModel saveViewModel)
            {
                var isClosed = false;

                saveViewModel.CloseRequested += () =>
                {
                    if (!isClosed)
                    {
                        Close();
                    }
                };
                Closed += (sender, e) =>
                {
                    isClosed = true;
                    saveViewModel.CloseCommand.Execute(null);
                };
            }

            Loaded += async (sender, e) =>
            {
                (viewModel as ILoadViewModel)?.Load();

                if (viewModel is IAsyncLoadViewModel asyncLoadViewModel)
                {
                    await asyncLoadViewModel.Load();
                }
            };
        }
    }
}
