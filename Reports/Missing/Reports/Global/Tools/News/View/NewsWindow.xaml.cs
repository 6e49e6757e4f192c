/*
 * Code-behind of the news window: it hands its NewsViewModel to BaseWindow, then loads the
 * XAML-defined content.
 */
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.View
{
    internal partial class NewsWindow : BaseWindow
    {
        public NewsWindow(NewsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
