// Stand-in for DevExpress.Xpf.Core: the tab control and its selection-changing event args.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    public class DXTabControl : TabControl
    {
        public event NotifyCollectionChangedEventHandler ItemsChanged;

        public event EventHandler<TabControlSelectionChangingEventArgs> SelectionChanging;

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            ItemsChanged?.Invoke(this, e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Raised after the selection has already changed, so unlike DevExpress it cannot
            // cancel the change.
            SelectionChanging?.Invoke(this, new TabControlSelectionChangingEventArgs(e.RemovedItems.Cast<object>().FirstOrDefault()));
            base.OnSelectionChanged(e);
        }
    }

    public class TabControlSelectionChangingEventArgs : EventArgs
    {
        public TabControlSelectionChangingEventArgs(object oldSelectedItem)
        {
            OldSelectedItem = oldSelectedItem;
        }

        public object OldSelectedItem { get; }
    }
}
