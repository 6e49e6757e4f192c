/*
 * View model for a list of integers that is edited as comma-separated text. Each change to
 * ValueString clears and refills the collection that was passed to the constructor. The caller's
 * collection is therefore changed in place, and GetValues returns that same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;


namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View
{
    public class AutoplayItemViewModel : BaseValidateViewModel
    {
        private readonly ICollection<int> valueCollection;
        private string valueString;
        private bool showCurrency;

        public AutoplayItemViewModel(ICollection<int> valueCollection)            
        {
            // A null collection is replaced with an empty list so that the later Clear and Add
            // calls have a target.
            this.valueCollection = valueCollection ?? new List<int>();
            this.ValueString = String.Join(",", this.valueCollection);
            this.ShowCurrency = false;
        }

        public AutoplayItemViewModel() 
        {
            this.valueCollection = new List<int>();
        }

        public String ValueString
        {
            get => valueString;
            set
            {
                if(SetPropertyValue(ref valueString, value, nameof(ValueString)))
                {
                    UpdateValueCollection();
                }
            }
        }            

        public bool ShowCurrency
        {
            get => showCurrency;
            set => SetPropertyValue(ref showCurrency, value, nameof(ShowCurrency));
        }

        public ICollection<int> GetValues()
        {
            return valueCollection;
        }

        /// <summary>
        /// Pieces that do not parse are dropped without notice. For example, "1, 2,x,,3" splits
        /// into "1", " 2", "x", "" and "3"; int.TryParse accepts the surrounding spaces, so the
        /// values become 1, 2, 3.
        /// </summary>
        private void UpdateValueCollection()
        {
            valueCollection.Clear();
            foreach (var value in this.ValueString.Split(','))
            {
                if(int.TryParse(value, out var number))
                {
                    valueCollection.Add(number);
                }
            }
        }

        /// <summary>
        /// Only an empty value is flagged. Text such as "x" passes validation even though it leaves
        /// no values.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (propertyName == nameof(ValueString) &&  string.IsNullOrEmpty(ValueString))
                yield return new ValidationError( "Value can't be empty");
        }
    }
}
