namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Com.Torsatra.ServiceManager.BizLogic;
    using Com.Torsatra.ServiceManager.Reports.Common;

    /// <summary>
    /// Группа, представляющая значения, соответствующие диапазонам, относящиеся к одному кошельку.
    /// </summary>
    public class RangedValues : IEquatable<RangedValues>
    {
        /// <summary>
        /// Минимальное значение, которое может быть установлено в диапазоне.
        /// </summary>
        public static decimal RangeMinValue => 0.01m;

        private readonly IValueSpecification valueSpecification;
        private readonly List<RangedValue> values;

        /// <summary>
        /// Defaults to accepting any value.
        /// </summary>
        public RangedValues(BLBaseGUID walletId, IEnumerable<RangedValue> values)
            : this(walletId, values, new AnyValueSpecification())
        {
        }

        public RangedValues(BLBaseGUID wallet, IEnumerable<RangedValue> values, IValueSpecification valueSpecification)
        {
            WalletId = wallet ?? throw new ArgumentNullException(nameof(wallet));
            this.valueSpecification = valueSpecification ?? throw new ArgumentNullException(nameof(valueSpecification));
            this.values = new List<RangedValue>();

            // Sorts by threshold and closes each range just before the next threshold. For
            // example, thresholds 1, 5 and 10 give ranges 1–4.99, 5–9.99 and 10 onward. Duplicate
            // thresholds would produce To below From and throw.
            var rangedValues = values.OrderBy(value => value.Threshold).ToList();
            var valuesCount = rangedValues.Count;

            for (var index = 0; index < valuesCount; index++)
            {
                var threshold = index + 1 < valuesCount
                    ? (decimal?)rangedValues[index + 1].Threshold - RangeMinValue
                    : null;

                // The group's specification replaces each item's own, and the constructor throws
                // if a value fails it.
                var value = rangedValues[index]
                    .WithRangeTo(threshold)
                    .WithValueSpecification(valueSpecification);

                this.values.Add(value);
            }
        }

        /// <summary>
        /// Индексированный список значений, соответствующих диапазонам.
        /// </summary>
        public IReadOnlyList<RangedValue> Values => values.AsReadOnly();

        /// <summary>
        /// Id кошелька, к которому относится эта группа.
        /// </summary>
        public BLBaseGUID WalletId { get; }

        /// <summary>
        /// Создает объект для новых значений в этом диапазоне кошелька.
        /// </summary>
        /// <param name="values">Новые значения в этом диапазоне кошелька.</param>
        /// <returns>Созданный объект.</returns>
        public RangedValues WithValues(IEnumerable<RangedValue> values)
        {
            return new RangedValues(WalletId, values, valueSpecification);
        }

        public bool Equals(RangedValues other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Compared in threshold order, and WalletId is ignored, so a wallet's group can equal
            // the default group.
            return values.SequenceEqual(other.values);
        }
    }
}
