using System.Windows.Controls;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators
{
    /// <summary>
    /// The WPF content of the report grid host: the rows as a grid, or one object as a card over
    /// it, with the load's progress and cancel button below.
    /// </summary>
    public partial class GridNavigatorContent : UserControl
    {
        public GridNavigatorContent(GridNavigatorViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
