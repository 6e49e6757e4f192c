using System.Windows;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders.View
{
    internal partial class SmsProviderWindow : BaseWindow
    {
        public SmsProviderWindow(SmsProviderViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The face view's list box has no binding of its own: it shows the face's statistics.
        /// </summary>
        private void FaceView_OnLoaded(object sender, RoutedEventArgs e)
        {
            var view = (SmsProviderFaceView)sender;
            view.StatisticsListBox.ItemsSource = ((SmsProviderFaceViewModel)view.DataContext).Statistics;
        }
    }
}
