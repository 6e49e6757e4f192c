/*
 * The window of a balance adjustment: the view model goes to BaseWindow, then InitializeComponent
 * loads the window's XAML.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Ajustments
{
    internal partial class AdjustmentWindow : BaseWindow
    {
        public AdjustmentWindow(BaseAdjustmentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
