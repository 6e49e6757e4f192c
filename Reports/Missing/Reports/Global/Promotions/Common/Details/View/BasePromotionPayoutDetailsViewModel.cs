/*
 * Holds the view state of a promotion payout details window: the promotion's name, which only
 * derived classes can set, and a child view model that lists bonus counter rows. SetData is an
 * empty virtual hook that receives the payout details.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.UIComponents.WPF;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common.Details.View
{
    /// <summary>
    /// The payout details window of a promotion: its name and the bonuses paid, by kind.
    /// </summary>
    public abstract class BasePromotionPayoutDetailsViewModel : BaseLoadingViewModel
    {
        private string promotionName;

        protected BasePromotionPayoutDetailsViewModel(IFormatProvider formatProvider)
        {
            FormatProvider = formatProvider;
        }

        public IFormatProvider FormatProvider { get; }

        public string PromotionName
        {
            get => promotionName;
            protected set => SetPropertyValue(ref promotionName, value);
        }

        /// <summary>
        /// Created once along with the view model, so the same child instance stays bound while its
        /// rows change through its own SetData.
        /// </summary>
        public PromoBonusCountersViewModel PrizeDetailsViewModel { get; } = new PromoBonusCountersViewModel();

        protected virtual void SetData(BasePromotionPayoutDetails payoutDetails)
        {
        }
    }

    public class PromoBonusCountersViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty array, so a binding never sees null before SetData is called.
        /// </summary>
        private IReadOnlyList<PromoBonusCounterRow> rows = new PromoBonusCounterRow[0];

        public IReadOnlyList<PromoBonusCounterRow> Rows
        {
            get => rows;
            private set => SetPropertyValue(ref rows, value);
        }

        public void SetData(IReadOnlyList<PromoBonusCounterRow> counters)
        {
            // Replaces the whole list in one assignment, with no merge with the previous rows.
            Rows = counters;
        }
    }
}
