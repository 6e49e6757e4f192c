/*
 * Holds one RangedValues group for each general wallet type of the session, plus a default group.
 * Supplied groups are matched to wallets by WalletId. Wallets without one get a copy of the
 * default values, and supplied groups for wallets the session does not list are dropped. Instances
 * are immutable, and WithRanges reruns this matching.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Com.Torsatra.ServiceManager.BizLogic;
    using Com.Torsatra.ServiceManager.Reports.Common;

    /// <summary>
    /// Группа, определяющая диапазоны значений для кошелька.
    /// </summary>
    public class WalletRangedValues
    {
        private readonly List<RangedValues> ranges;
        private readonly SessionContext context;
        private readonly IValueSpecification valueSpecification;

        /// <summary>
        /// Every wallet starts from the default values.
        /// </summary>
        public WalletRangedValues(IEnumerable<RangedValue> defaultValues, IValueSpecification valueSpecification, SessionContext context)
            : this(
                new List<RangedValues>(),
                defaultValues,
                valueSpecification,
                context)
        {
        }

        /// <summary>
        /// The default group is tied to BLBaseGUID.EmptyGuid and built with the given
        /// specification, so invalid default values throw here.
        /// </summary>
        public WalletRangedValues(
            IEnumerable<RangedValues> rangesList,
            IEnumerable<RangedValue> defaultValues,
            IValueSpecification valueSpecification,
            SessionContext context)
            : this(rangesList, new RangedValues(BLBaseGUID.EmptyGuid, defaultValues, valueSpecification), valueSpecification, context)
        {
        }

        private WalletRangedValues(
            IEnumerable<RangedValues> ranges,
            RangedValues defaultRange,
            IValueSpecification valueSpecification,
            SessionContext context)
        {
            if (ranges == null)
            {
                throw new ArgumentNullException(nameof(ranges));
            }

            // RangedValues.Equals compares only the value sequence, so default-filled groups equal
            // DefaultRange despite their different WalletId, and IsDefault relies on this.
            DefaultRange = defaultRange ?? throw new ArgumentNullException(nameof(defaultRange));
            this.valueSpecification = valueSpecification;
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.ranges = new List<RangedValues>();

            // Two supplied groups with the same WalletId make ToDictionary throw
            // ArgumentException.
            var nonResetedRangesDictionary = ranges.ToDictionary(range => range.WalletId);

            // The result follows the enumeration order of the session's wallet-type keys, not the
            // order of the supplied groups.
            foreach (var walletId in context.SessionData.GetWalletTypes(WalletAttributes.General).Keys)
            {
                // Supplied groups keep their own specification; only default-filled groups take
                // valueSpecification.
                var rangedValues = nonResetedRangesDictionary.ContainsKey(walletId)
                    ? nonResetedRangesDictionary[walletId]
                    : new RangedValues(walletId, defaultRange.Values, valueSpecification);

                this.ranges.Add(rangedValues);
            }
        }

        /// <summary>
        /// Значения диапазонов, установленные по умолчанию.
        /// </summary>
        public RangedValues DefaultRange { get; }

        /// <summary>
        /// Индексированный список значений, соответствующий
        /// кошелькам, к которому относится эта группа.
        /// </summary>
        public IReadOnlyList<RangedValues> Ranges => ranges.AsReadOnly();

        /// <summary>
        /// True, если все ранги установлены по умолчанию.
        /// </summary>
        public bool IsDefault => Ranges.All(range => range.Equals(DefaultRange));

        /// <summary>
        /// Создает объект с новыми интервалами, назначенными кошелькам.
        /// </summary>
        /// <param name="ranges">Новые интервалы, назначенные кошелькам.</param>
        /// <returns>Созданный объект.</returns>
        public WalletRangedValues WithRanges(IEnumerable<RangedValues> ranges)
        {
            // Keeps the default group and specification, so missing wallets are filled with the
            // same defaults again.
            return new WalletRangedValues(ranges, DefaultRange, valueSpecification, context);
        }
    }
}
