/*
 * Pairs a decimal value with a LinkedRange that starts at a positive threshold, and checks the
 * value against a pluggable specification. Instances are immutable: every With method builds a new
 * object through the private constructor, so the range and specification checks run again and can
 * throw.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs
{
    using System;
    using Com.Torsatra.ServiceManager.BizLogic.LinkedRanges;

    /// <summary>
    /// Группа, представляющая значение в определенном диапазоне.
    /// </summary>
    public class RangedValue : IEquatable<RangedValue>
    {
        /// <summary>
        /// Starts from a range built from the threshold alone and accepts any value; RangedValues
        /// later replaces the upper bound and the specification.
        /// </summary>
        public RangedValue(decimal threshold, decimal value)
            : this(new LinkedRange(threshold), value, new AnyValueSpecification())
        {
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a range that starts at 0 or below or ends before
        /// it starts. Throws ArgumentException carrying the specification's text when the value
        /// fails it. Callers that build values from user input rely on these throws to detect
        /// invalid edits.
        /// </summary>
        private RangedValue(LinkedRange range, decimal value, IValueSpecification valueSpecification)
        {
            if (range.From <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(range.From), "'from' must be positive");
            }

            if (range.To < range.From)
            {
                throw new ArgumentOutOfRangeException(nameof(range.To), "'to' must be greater than or equal to 'from'");
            }

            ValueSpecification = valueSpecification;

            if (!valueSpecification.IsValid(value))
            {
                throw new ArgumentException(valueSpecification.ErrorText, nameof(value));
            }

            Range = range;
            Value = value;
        }

        /// <summary>
        /// Пороговое значение, определяющая начало диапазона.
        /// </summary>
        public decimal Threshold => Range.From;

        /// <summary>
        /// Диапазон.
        /// </summary>
        public LinkedRange Range { get; }

        /// <summary>
        /// Значение, соответствующие этому диапазону.
        /// </summary>
        public decimal Value { get; }

        /// <summary>
        /// Спецификация значения.
        /// </summary>
        public IValueSpecification ValueSpecification { get; }

        /// <summary>
        /// Создает объект для значения в новом диапазоне.
        /// </summary>
        /// <param name="range">Новый диапазон.</param>
        /// <returns>Созданный объект.</returns>
        public RangedValue WithRange(LinkedRange range)
        {
            return new RangedValue(range, Value, ValueSpecification);
        }

        /// <summary>
        /// Создает объект для нового значения. 
        /// </summary>
        /// <param name="value">Новое значение.</param>
        /// <returns>Созданный объект.</returns>
        public RangedValue WithValue(decimal value)
        {
            return new RangedValue(Range, value, ValueSpecification);
        }

        public RangedValue WithRangeTo(decimal? to)
        {
            var range = Range.CreateToRange(to);
            return WithRange(range);
        }

        public RangedValue WithValueSpecification(IValueSpecification valueSpecification)
        {
            // Can throw if the current Value fails the new specification, for example 0 with
            // PositiveValueSpecification.
            return new RangedValue(Range, Value, valueSpecification);
        }

        public bool Equals(RangedValue other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The specification is not compared, so two values that differ only in specification
            // are equal.
            return Range.Equals(other.Range) && Value == other.Value;
        }
    }
}
