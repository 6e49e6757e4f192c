using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// The report grid host of the main window, a WinForms control holding the report's filter
    /// panel over the WPF content. The content is created only when the control is, so the type
    /// loads where WPF is missing.
    /// </summary>
    public class GridNavigatorView : UserControl
    {
        public GridNavigatorView(GridNavigatorViewModel viewModel)
        {
            ViewModel = viewModel;
            Controls.Add(CreateHost(viewModel));
            Controls.Add(new FilterPanel(viewModel) { Dock = DockStyle.Top });
        }

        public GridNavigatorViewModel ViewModel { get; }

        private static Control CreateHost(GridNavigatorViewModel viewModel)
        {
            return new ElementHost { Dock = DockStyle.Fill, Child = new GridNavigatorContent(viewModel) };
        }
    }
}
