using System.Windows.Controls;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// The report grid host: the rows as a grid, or one object as a card over it, with the load's
    /// progress and cancel button below.
    /// </summary>
    public partial class GridNavigatorView : UserControl
    {
        public GridNavigatorView(GridNavigatorViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        public GridNavigatorViewModel ViewModel => (GridNavigatorViewModel)DataContext;
    }
}
