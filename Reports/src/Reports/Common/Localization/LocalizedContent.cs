/*
 * Base for content tied to one language, holding a language code that can never be set to null.
 */
using System;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization
{
    internal abstract class LocalizedContent
    {
        private LanguageCode languageCode;

        protected LocalizedContent(LanguageCode languageCode)
        {
            // Goes through the property setter, so a null code throws ArgumentNullException
            // already during construction.
            this.LanguageCode = languageCode;
        }

        public LanguageCode LanguageCode
        {
            get { return languageCode; }
            set { languageCode = value ?? throw new ArgumentNullException(nameof(LanguageCode)); }
        }
    }
}
