/*
 * Holds a list of localized items with at most one per language code. SetLocalizedContent replaces
 * the whole list and validates it before it changes anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.General;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization
{
    internal class MultiLanguageContent<T> where T : LocalizedContent
    {
        private readonly List<T> localizedContent;

        public MultiLanguageContent(IReadOnlyList<T> localizedContent)
        {
            this.localizedContent = new List<T>();
            // CheckContent is virtual and runs here during construction, so a derived check such
            // as the one in RequiredMultiLanguageContent applies to the first list too.
            SetLocalizedContent(localizedContent);
        }

        public IReadOnlyList<T> LocalizedContent => localizedContent;

        /// <summary>
        /// A duplicate is found when HashSet.Add returns false, so equality follows LanguageCode's
        /// own Equals and GetHashCode; an empty list passes.
        /// </summary>
        protected virtual void CheckContent(IReadOnlyList<T> localizedContent)
        {
            if (localizedContent.Any())
            {
                var checkLanguages = new HashSet<LanguageCode>();
                foreach (var content in localizedContent)
                {
                    var languageCode = content.LanguageCode;
                    if (!checkLanguages.Add(languageCode))
                    {
                        throw new TorsatraException($"Localized content already exist for language: {languageCode}");
                    }
                }
            }
        }

        public void SetLocalizedContent(IReadOnlyList<T> localizedContent)
        {
            if (localizedContent == null)
            {
                throw new ArgumentNullException(nameof(localizedContent));
            }

            // The check runs before Clear, so a rejected list leaves the previous contents in
            // place.
            CheckContent(localizedContent);

            this.localizedContent.Clear();
            this.localizedContent.AddRange(localizedContent);
        }
    }
}
