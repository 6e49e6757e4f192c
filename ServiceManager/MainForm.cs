using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator;
using DevExpress.XtraBars;

namespace Com.Torsatra.ServiceManager
{
    /// <summary>
    /// The window of an explorer (the main one, or one opened from a link): the tool items as a
    /// menu bar, the explorer tree on the left and the report grid or card of the selected node on
    /// the right.
    /// </summary>
    internal class MainForm : Form
    {
        public MainForm(BLControllerBase controller)
        {
            Text = "Service Manager - " + controller.ExplorerName;
            Width = 1280;
            Height = 800;
            controller.GridNavigator = new GridNavigatorView(controller.Grid) { Dock = DockStyle.Fill };

            // Docked in reverse order of adding: the bar on top, then the tree, then the grid.
            Controls.Add(controller.GridNavigator);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(new ElementHost { Dock = DockStyle.Left, Width = 360, Child = new TreeNavigatorView { DataContext = controller.TreeNavigator } });
            new ToolItemsBar(new Bar(this), controller.TreeNavigator);

            if (controller is ExplorerController main)
            {
                main.ExplorerOpened += opened => new MainForm(opened).Show();
            }
        }
    }
}
