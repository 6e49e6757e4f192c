/*
 * Code-behind for a WPF user control whose layout is declared entirely in XAML; it adds no logic
 * of its own.
 */
using System.Windows.Controls;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.OpponentsList.View
{
    /// <summary>
    /// Interaction logic for DetailedView.xaml
    /// </summary>
    public partial class DetailedView : UserControl
    {
        public DetailedView()
        {
            // Loads the XAML markup into this control; without this call the control would render
            // empty.
            InitializeComponent();
        }
    }
}
