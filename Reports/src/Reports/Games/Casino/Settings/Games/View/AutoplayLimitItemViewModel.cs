/*
 * Autoplay limit row: adds an enabled checkbox to the editable value list and turns on currency
 * display when it is built from an existing limit.
 */
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View
{
    public class AutoplayLimitItemViewModel : AutoplayItemViewModel
    {
        private bool isChecked;

        public AutoplayLimitItemViewModel(CasinoAutoplayLimit limit) : base(limit.Limits)
        {
            IsChecked = limit.Enabled;
            ShowCurrency = true;
        }

        public AutoplayLimitItemViewModel() 
        { 
        }
        public bool IsChecked
        {
            get => isChecked;
            set => SetPropertyValue(ref isChecked, value, nameof(IsChecked));
        }

        /// <summary>
        /// The returned limit shares the edited collection rather than a copy.
        /// </summary>
        public CasinoAutoplayLimit GetLimit()
        {
            return new CasinoAutoplayLimit(IsChecked, GetValues());
        }

        /// <summary>
        /// Replaces the base rule instead of extending it: an empty value is reported only while
        /// the limit is checked.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {

            if (propertyName == nameof(ValueString) && IsChecked && string.IsNullOrEmpty(ValueString))
                yield return new ValidationError("Value can't be empty");

        }
    }
}
