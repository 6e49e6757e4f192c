/*
 * Code-behind for a WPF user control whose content comes from its paired XAML.
 */
using System.Windows.Controls;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders.View
{
    public partial class SmsProviderFaceView : UserControl
    {
        public SmsProviderFaceView()
        {
            // Loads the XAML; elements named there are null before this call.
            InitializeComponent();
        }
    }
}
