/*
 * Base for view models that edit a list of ranges which together cover everything from a least
 * value upward. Any change to the collection, or to the range of an item added through AddItems,
 * re-runs Link. Link sorts the items by From and sets each one's Range to end one step below the
 * next start. Subclasses supply new rows through CreateItem and may extend the two change hooks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.BizLogic.LinkedRanges;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.LinkedRanges.MinInfinity
{
    /// <summary>
    /// Rows of ranges that together run from a least value to infinity: in order of their starts,
    /// each range ends one step (of the given decimals) before the next begins, and the last has
    /// no end.
    /// </summary>
    public abstract class MinInfinityLinkedRangesViewModel<T> : BaseValidateViewModel
        where T : LinkedRangeItemViewModel
    {
        private readonly decimal minValue;
        private readonly decimal step;

        protected MinInfinityLinkedRangesViewModel(decimal minValue, int precision)
        {
            this.minValue = minValue;
            // The step is 10^-precision: precision 2 gives 0.01 and precision 0 gives 1. A scale
            // above 28 makes the decimal constructor throw.
            step = new decimal(1, 0, 0, false, (byte)precision);
            Items = new ObservableCollection<T>();
            Items.CollectionChanged += OnItemsCollectionChanged;
            AddCommand = new DelegateCommand(() => AddItems(new[] { CreateItem() }));
            // Removal is allowed only for a non-null item; the removal then relinks the rest
            // through CollectionChanged.
            RemoveCommand = new DelegateCommand<T>(item => Items.Remove(item), item => item != null);
        }

        public ObservableCollection<T> Items { get; }

        public ICommand AddCommand { get; }

        public ICommand RemoveCommand { get; }

        protected void AddItems(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                // Only items added here get MinValue and a RangeChanged subscription; an item put
                // into Items directly is linked but not watched.
                item.MinValue = minValue;
                item.RangeChanged += changed => OnRangeChanged((T)changed);
                Items.Add(item);
            }
        }

        protected abstract T CreateItem();

        protected virtual void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Link();
        }

        protected virtual void OnRangeChanged(T viewModel)
        {
            Link();
        }

        private void Link()
        {
            var sorted = Items.OrderBy(item => item.From).ToList();

            for (var index = 0; index < sorted.Count; index++)
            {
                // For example, starts 10, 0 and 5 with step 0.01 give 0 to 4.99, 5 to 9.99, and 10
                // upward with no end.
                sorted[index].Range = new LinkedRange(sorted[index].From, index + 1 < sorted.Count ? sorted[index + 1].From - step : (decimal?)null);
            }
        }
    }
}
