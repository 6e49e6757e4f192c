/*
 * Code-behind for a WPF user control that loads its XAML layout and exposes a bindable read-only
 * flag as a dependency property.
 */
using System.Windows;
using System.Windows.Controls;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.GroupedMultiSelectorControl
{
    /// <summary>
    /// Interaction logic for GroupedMultiSelectView.xaml
    /// </summary>
    public partial class GroupedMultiSelectView : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the flag defaults to false and has no change callback.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyModeProperty =
            DependencyProperty.Register(nameof(IsReadOnlyMode), typeof(bool), typeof(GroupedMultiSelectView));
        public GroupedMultiSelectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WPF bindings call GetValue/SetValue directly and skip this wrapper, so logic added here
        /// would not run on binding updates.
        /// </summary>
        public bool IsReadOnlyMode
        {
            get { return (bool)GetValue(IsReadOnlyModeProperty); }
            set { SetValue(IsReadOnlyModeProperty, value); }
        }
    }
}
