/*
 * Base for one language tab. It carries the language, a filled flag that controls whether the tab
 * is validated, and an error-display flag that Validate sets.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

using Com.Torsatra.ServiceManager.Reports.Common.Languages;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View
{
    internal abstract class LocalizedContentViewModel : BaseValidateViewModel
    {
        private bool isFilled;
        private bool showErrorsInTab;

        protected LocalizedContentViewModel(Boolean alwaysShowSummaryError = false)
        {
            AlwaysShowSummaryError = alwaysShowSummaryError;
        }

        public LanguageCode LanguageCode { get; private set; }
        public String LanguageName { get; private set; }

        public Boolean IsFilled
        {
            get { return isFilled; }
            protected set
            {
                // CanValidate follows IsFilled only when IsFilled actually changes. An empty tab
                // is therefore not validated until it becomes filled or ContentViewModel.Validate
                // switches validation on.
                if (SetPropertyValue(ref isFilled, value))
                {
                    SetCanValidate(IsFilled);
                }
            }
        }

        public Boolean ShowErrorsInTab
        {
            get { return showErrorsInTab; }
            set { SetPropertyValue(ref showErrorsInTab, value); }
        }

        public Boolean AlwaysShowSummaryError { get; }

        protected Boolean IsDefault { get; private set; }
        public ValidationErrors SummaryErrors { get; private set; }

        protected Boolean CanValidate { get; private set; }

        /// <summary>
        /// Summary errors come from GetSummaryValidationErrors on each call. That method returns
        /// null by default, in which case SummaryErrors keeps its earlier value.
        /// </summary>
        public void SetLanguage(Language language, Boolean isDefaultLanguage)
        {
            this.LanguageCode = language.Code;
            this.LanguageName = language.Name;
            this.IsDefault = isDefaultLanguage;

            var summaryErrors = GetSummaryValidationErrors();
            if (summaryErrors != null)
            {
                SummaryErrors = new ValidationErrors(summaryErrors.ToList());
            }
        }

        public virtual void SetReadonly(Boolean isReadonly)
        {
            this.IsReadOnly = isReadonly;
        }

        public virtual void SetCanValidate(Boolean canValidate)
        {
            CanValidate = canValidate;
        }

        protected virtual IEnumerable<ValidationError> GetSummaryValidationErrors()
            => null;

        protected ValidationError GetSummaryValidationError(String name)
            => new ValidationError(GetSummaryValidationString(name));

        /// <summary>
        /// The default tab's message names at least one language, e.g. "Title must be set for at
        /// least one language"; other tabs name their language code instead.
        /// </summary>
        private String GetSummaryValidationString(String name)
        {
            var language = IsDefault ? "at least one language" : LanguageCode;
            return $"{name} must be set for {language}";
        }

        public override Boolean Validate()
        {
            var result = base.Validate();

            // A failed validation turns ShowErrorsInTab on, and a passing one turns it off.
            ShowErrorsInTab = !result;
            return result;
        }
    }
}
