/*
 * Code-behind for a window that takes its view model in the constructor and hands it to BaseWindow
 * before the XAML content is built.
 */
using System.Windows;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.RakeStructure.View
{
    /// <summary>
    /// Interaction logic for RakeStructureWindow.xaml
    /// </summary>
    internal partial class RakeStructureWindow : BaseWindow
    {
        public RakeStructureWindow(RakeStructureViewModel viewModel) : base(viewModel)
        {
            // Runs only after the base constructor has received the view model, so the markup
            // loads with the view model already passed to the base.
            InitializeComponent();
        }
    }
}
