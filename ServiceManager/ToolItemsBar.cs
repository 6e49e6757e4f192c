using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator;
using DevExpress.XtraBars;

namespace Com.Torsatra.ServiceManager
{
    /// <summary>
    /// Shows the tree's tool items (the Actions popup first) as the items of a bar, built again
    /// whenever the items change; each item drives its bar item's Enabled and Visibility.
    /// </summary>
    internal class ToolItemsBar
    {
        private readonly Bar bar;

        private readonly TreeNavigatorViewModel tree;

        public ToolItemsBar(Bar bar, TreeNavigatorViewModel tree)
        {
            this.bar = bar;
            this.tree = tree;
            tree.ToolItems.CollectionChanged += (sender, e) => Build();
            ((INotifyCollectionChanged)tree.ActionToolItems).CollectionChanged += (sender, e) => Build();
            Build();
        }

        private void Build()
        {
            bar.ClearLinks();
            Add(tree.ToolItems, bar.AddItem);
        }

        private static void Add(IEnumerable<BaseToolItemViewModel> items, Action<BarItem, bool> add)
        {
            var beginGroup = false;
            var first = true;

            foreach (var item in items)
            {
                if (item is SeparatorToolItemViewModel)
                {
                    beginGroup = !first;
                    continue;
                }

                BarItem barItem;

                if (item is PopUpToolItemViewModel popUp)
                {
                    var subItem = new BarSubItem();

                    Add(popUp.ToolItems, subItem.AddItem);
                    barItem = subItem;
                }
                else
                {
                    barItem = new BarButtonItem();

                    if (item is ActionToolItemViewModel action)
                    {
                        barItem.ItemClick += (sender, e) => action.ClickCommand.Execute(false);
                    }
                }

                barItem.Caption = (item as ToolItem)?.Name;
                item.SetBarItem(barItem);
                item.RefreshTools();
                add(barItem, beginGroup);
                beginGroup = first = false;
            }
        }
    }
}
