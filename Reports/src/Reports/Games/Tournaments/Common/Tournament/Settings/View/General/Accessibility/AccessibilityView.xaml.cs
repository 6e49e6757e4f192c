/*
 * Declares a WPF user control whose content is defined in its paired XAML markup.
 */
using System.Windows.Controls;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.General.Accessibility
{
    public partial class AccessibilityView : UserControl
    {
        public AccessibilityView()
        {
            // Loads the XAML-defined child elements; without this call the control renders empty.
            this.InitializeComponent();
        }
    }
}
