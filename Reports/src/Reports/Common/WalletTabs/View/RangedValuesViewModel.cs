/*
 * Edits one wallet's ranged values and is shown as a wallet tab. Its rows are RangedValueViewModel
 * items sharing a messenger private to this group. Range edits, value edits and adding or removing
 * rows all recompute IsFilled, which is true while the edited values differ from the default
 * group. GetRangedValues rebuilds the model through RangedValues, which re-sorts the rows and
 * relinks their ranges.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs.View
{
    using System;
    using System.Linq;
    using Com.Torsatra.ServiceManager.BizLogic;
    using Com.Torsatra.ServiceManager.Reports.Common;
    using Com.Torsatra.ServiceManager.UIComponents.WPF.LinkedRanges.MinInfinity;
    using DevExpress.Mvvm;

    /// <summary>
    /// ViewModel для группы значений диапазонов.
    /// </summary>
    public class RangedValuesViewModel : MinInfinityLinkedRangesViewModel<RangedValueViewModel>, IWalletTab
    {
        private readonly RangedValues range;
        private readonly RangedValues defaultRange;
        private readonly IMessenger messenger;

        private bool isFilled;

        /// <summary>
        /// Точность для режиме диапазона.
        /// </summary>
        public static int RangePrecision => 2;

        /// <summary>
        /// Passes the base class the same 0.01 step that RangedValues leaves between adjacent
        /// ranges, together with a precision of 2.
        /// </summary>
        public RangedValuesViewModel(RangedValues range, RangedValues defaultRange, SessionContext context)
            : base(RangedValues.RangeMinValue, RangePrecision)
        {
            this.range = range;
            this.defaultRange = defaultRange;
            messenger = new Messenger();

            // Registered before the rows are created, so value messages sent while the rows are
            // built already reach OnValueChanged.
            messenger.Register<RangedValueViewModel>(this, OnValueChanged);
            WalletId = range.WalletId;
            WalletName = context.SessionData.GetWalletCurrencyCode(WalletId);

            var items = range.Values
                .Select(rangedValue => new RangedValueViewModel(rangedValue, messenger))
                .ToList();

            AddItems(items);
        }

        /// <summary>
        /// Id кошелька, к которому относится эта группа.
        /// </summary>
        public BLBaseGUID WalletId { get; }

        /// <summary>
        /// Имя кошелька, к которому относится эта группа.
        /// </summary>
        public string WalletName { get; }

        /// <summary>
        /// True, если странца заполнена.
        /// </summary>
        public bool IsFilled
        {
            get => isFilled;
            private set => SetPropertyValue(ref isFilled, value);
        }

        /// <summary>
        /// Воспроизводит диапазонную группу с новыми значениями,
        /// введенными в GUI.
        /// </summary>
        /// <returns>Обновленная группа в диапазоне.</returns>
        public RangedValues GetRangedValues()
        {
            // Upper bounds typed into rows are replaced: RangedValues sets each To to the next
            // threshold minus 0.01.
            var items = Items.Select(item => item.GetRangedValue());

            return range.WithValues(items);
        }

        protected override RangedValueViewModel CreateItem()
        {
            // New rows copy the default group's lowest-threshold value. defaultRange must hold at
            // least one value, or First throws.
            return new RangedValueViewModel(defaultRange.Values.First(), messenger);
        }

        protected override void OnItemsCollectionChanged(
            object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsCollectionChanged(sender, e);
            UpdateIsFilled();
        }

        protected override void OnRangeChanged(RangedValueViewModel viewModel)
        {
            base.OnRangeChanged(viewModel);
            UpdateIsFilled();
        }

        private void OnValueChanged(RangedValueViewModel viewModel)
        {
            UpdateIsFilled();
        }

        private void UpdateIsFilled()
        {
            try
            {
                // The comparison covers ranges and values only, not wallet ids. While the edits
                // are invalid, building the model throws and IsFilled keeps its previous value.
                IsFilled = !GetRangedValues().Equals(defaultRange);
            }
            catch (Exception)
            {
            }
        }
    }
}
