/*
 * Lists the rows a single-object search returns and sends the one the user picks through the
 * messenger. Find clears the selection, marks the search as running and awaits the service with
 * the current mask. It then turns each row into an item through CreateItemViewModel, which
 * subclasses supply. State is the shared signal: Clear resets it to Initial through the base
 * class, so a result that comes back later sees a state other than Finding and is dropped.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.View;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Single
{
    /// <summary>
    /// A search for one object: the found rows are listed as item view models, and the picked
    /// one is sent through the messenger.
    /// </summary>
    internal abstract class FindSingleObjectViewModel<TRow, TItem> : BaseFindViewModel where TItem : class
    {
        private readonly IFindSingleObjectService<TRow> service;
        private readonly IMessenger messenger;
        private ObservableCollection<TItem> items;
        private TItem selectedItem;

        protected FindSingleObjectViewModel(IFindSingleObjectService<TRow> service, IMessenger messenger)
        {
            this.service = service;
            this.messenger = messenger;
        }

        public ObservableCollection<TItem> Items
        {
            get => items;
            set => SetPropertyValue(ref items, value);
        }

        public TItem SelectedItem
        {
            get => selectedItem;
            set
            {
                // When SetPropertyValue returns false, nothing is sent and FilterMask is not
                // revalidated.
                if (!SetPropertyValue(ref selectedItem, value))
                {
                    return;
                }

                // Setting null leaves State as it is and sends nothing; only a real pick moves to
                // Selected and reaches the messenger.
                if (value != null)
                {
                    State = States.Selected;
                    messenger?.Send(value);
                }

                // FilterMask is revalidated on every change of selection, null included.
                Validate(nameof(FilterMask));
            }
        }

        protected override async Task Find()
        {
            // The old selection is dropped before the call; since the value is null, no message
            // goes out.
            SelectedItem = null;
            State = States.Finding;

            var found = await service.Find(FilterMask);

            // A result that arrives after Clear is dropped.
            if (State != States.Finding)
            {
                return;
            }

            // A null result (a failed call) or null Objects gives an empty list, so Total is 0 and
            // State becomes Error. Example: 3 rows with TotalCount 40 give IsTotalVisible true,
            // telling the user more exist.
            Items = new ObservableCollection<TItem>((found?.Objects ?? new TRow[0]).Select(CreateItemViewModel));
            Total = found?.TotalCount ?? 0;
            IsTotalVisible = Items.Count < Total;
            State = Items.Count == 0 ? States.Error : States.Results;
        }

        public override void Clear()
        {
            SelectedItem = null;
            Items = null;
            base.Clear();
        }

        protected abstract TItem CreateItemViewModel(TRow row);
    }
}
