using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF
{
    /// <summary>
    /// View model whose properties are checked by ValidateProperty; the bound editors show the
    /// messages (IDataErrorInfo). Validate checks every public property and is true when none has
    /// an error; warnings do not count.
    /// </summary>
    public abstract class BaseValidateViewModel : BaseViewModel, IDataErrorInfo
    {
        private readonly Dictionary<string, IReadOnlyList<ValidationError>> errors = new Dictionary<string, IReadOnlyList<ValidationError>>();
        private bool isValidated;

        public bool HasErrors
        {
            get { return errors.Values.Any(list => list.Any(error => error.ErrorType == ErrorType.Error)); }
        }

        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                var shown = Check(propertyName).Where(error => isValidated || error.ShowWhileEditing).ToList();
                return shown.Count == 0 ? null : new ValidationErrors(shown).ToString();
            }
        }

        public virtual bool Validate()
        {
            isValidated = true;

            foreach (var property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (property.GetIndexParameters().Length == 0)
                {
                    Validate(property.Name);
                }
            }

            return !HasErrors;
        }

        /// <summary>
        /// Checks one property again and lets its editors show the result.
        /// </summary>
        public void Validate(string propertyName)
        {
            Check(propertyName);
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// The messages about the property's current value.
        /// </summary>
        public IReadOnlyList<ValidationError> GetErrors(string propertyName)
        {
            return errors.TryGetValue(propertyName, out var list) ? list : new ValidationError[0];
        }

        protected virtual IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            return Enumerable.Empty<ValidationError>();
        }

        private IReadOnlyList<ValidationError> Check(string propertyName)
        {
            var list = ValidateProperty(propertyName).ToList();

            if (list.Count == 0)
            {
                errors.Remove(propertyName);
            }
            else
            {
                errors[propertyName] = list;
            }

            return list;
        }
    }
}
