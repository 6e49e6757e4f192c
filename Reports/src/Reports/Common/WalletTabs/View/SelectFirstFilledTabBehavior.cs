/*
 * Whenever the tab control's items change, selects the first tab whose settings are filled. If no
 * tab is filled or ItemsSource is null, the selection is left as it is.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs.View
{
    using System.Collections.Specialized;
    using System.Windows;
    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Core;
    using System.Linq;

    /// <summary>
    /// Устанавливает выделеннным первый таб с заполненными настройками кошельков.
    /// </summary>
    public class SelectFirstFilledTabBehavior : Behavior<DXTabControl>
    {
        protected override void OnAttached()
        {
            AssociatedObject.ItemsChanged += AssociatedObjectOnItemsChanged;
        }

        protected override void OnDetaching()
        {
            // Unsubscribes so that the control no longer calls into a detached behavior.
            AssociatedObject.ItemsChanged -= AssociatedObjectOnItemsChanged;
        }

        private void AssociatedObjectOnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every item must implement IWalletTab, otherwise the cast throws during enumeration.
            var firstFilledTab = AssociatedObject.ItemsSource?.Cast<IWalletTab>().FirstOrDefault(tab => tab.IsFilled);

            if (firstFilledTab != null)
            {
                AssociatedObject.SelectedItem = firstFilledTab;
            }
        }
    }
}
