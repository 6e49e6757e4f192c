/*
 * WPF window code-behind that passes its view model straight to the base window.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using System.Windows;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View
{
    internal partial class RegistrationSettingsWindow : BaseWindow
    {
        public RegistrationSettingsWindow(BaseViewModel viewModel) : base(viewModel)
        {
            // Loads the XAML markup; this runs after the base constructor has taken the view
            // model.
            InitializeComponent();
        }
    }
}
