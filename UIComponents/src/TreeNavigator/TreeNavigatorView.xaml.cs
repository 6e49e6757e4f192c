/*
 * Code-behind for the tree navigator control. It toggles the list's search panel, either from a
 * routed command or from Ctrl+Shift+F passed in by a host, and stops a plain Ctrl+F from reaching
 * the tree list view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using WpfAnimatedGif;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator
{
    public partial class TreeNavigatorView : UserControl
    {
        public TreeNavigatorView()
        {
            InitializeComponent();
            // Reading this static field forces the WpfAnimatedGif ImageBehavior type to be
            // initialized when the view is created.
            _ = ImageBehavior.AnimatedSourceProperty;
        }

        private void ShowSearchPanel()
        {
            if (ListView.ActualShowSearchPanel)
            {
                ListView.HideSearchPanel();
            }
            else
            {
                ListView.ShowSearchPanel(true);
            }
        }

        private void OnShowSearchPanelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            ShowSearchPanel();
        }

        public void CheckShowSearchPanelOnPreviewKeyDown(KeyEventArgs e)
        {
            // The HasFlag checks let extra modifiers such as Alt through, but Ctrl and Shift must
            // both be held.
            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                return;

            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                return;

            if (e.Key != Key.F)
                return;

            ShowSearchPanel();
        }

        private void OnTreeListViewPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The check requires Control alone, so Ctrl+Shift+F is not marked handled here.
            if (Keyboard.Modifiers != ModifierKeys.Control || e.Key != Key.F)
                return;
            e.Handled = true;
        }
    }
}
