/*
 * An editable row for one RangedValue: the base class holds the range and this class holds the
 * value. Each value change is sent through the shared messenger so the owning group can react.
 * GetRangedValue folds the edits back into a new RangedValue.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs.View
{
    using System.Collections.Generic;
    using Com.Torsatra.ServiceManager.UIComponents.WPF.LinkedRanges;
    using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
    using DevExpress.Mvvm;

    /// <summary>
    /// ViewModel для диапазона значений.
    /// </summary>
    public class RangedValueViewModel : LinkedRangeItemViewModel
    {
        private readonly RangedValue rangedValue;
        private readonly IMessenger messenger;
        private decimal value;

        public RangedValueViewModel(RangedValue rangedValue, IMessenger messenger)
        {
            this.rangedValue = rangedValue;
            this.messenger = messenger;
            Range = rangedValue.Range;
            // This goes through the setter, so a message is sent during construction whenever the
            // setter reports a change.
            Value = rangedValue.Value;
        }

        public decimal Value
        {
            get => value;
            set
            {
                if (SetPropertyValue(ref this.value, value))
                {
                    messenger.Send(this);
                }
            }
        }

        public RangedValue GetRangedValue()
        {
            // Throws when the edited range or value breaks the RangedValue rules.
            return rangedValue
                .WithRange(Range)
                .WithValue(Value);
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            var baseValidations = base.ValidateProperty(propertyName);
            foreach (var validationError in baseValidations)
            {
                yield return validationError;
            }

            if (propertyName == nameof(Value))
            {
                // Uses the original value's specification, so the row accepts the same values its
                // model would.
                var validation = rangedValue.ValueSpecification;

                if (!validation.IsValid(Value))
                {
                    yield return new ValidationError(validation.ErrorText);
                }
            }
        }
    }
}
