using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic.LinkedRanges;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.LinkedRanges
{
    /// <summary>
    /// A row of a chain of ranges: the user edits where it begins, the chain sets where it ends.
    /// </summary>
    public class LinkedRangeItemViewModel : BaseValidateViewModel
    {
        private LinkedRange range = new LinkedRange(0);

        /// <summary>
        /// Raised when the user moves the start of the range.
        /// </summary>
        public event Action<LinkedRangeItemViewModel> RangeChanged;

        public LinkedRange Range
        {
            get { return range; }

            set
            {
                if (SetPropertyValue(ref range, value))
                {
                    RaisePropertyChanged(nameof(From));
                    RaisePropertyChanged(nameof(To));
                }
            }
        }

        public decimal From
        {
            get { return Range.From; }

            set
            {
                if (value != Range.From)
                {
                    Range = new LinkedRange(value, Range.To);
                    RangeChanged?.Invoke(this);
                }
            }
        }

        public decimal? To
        {
            get { return Range.To; }
        }

        /// <summary>
        /// The least start the chain allows.
        /// </summary>
        public decimal MinValue { get; set; }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (propertyName == nameof(From) && From < MinValue)
            {
                yield return new ValidationError("Value must be at least " + MinValue);
            }
        }
    }
}
