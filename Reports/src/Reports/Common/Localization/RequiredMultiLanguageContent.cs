/*
 * Works like MultiLanguageContent but also rejects an empty list. Because the base constructor
 * runs this check, constructing with an empty list throws as well.
 */
using System.Collections.Generic;
using System.Linq;

using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.General;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization
{
    internal class RequiredMultiLanguageContent<T> : MultiLanguageContent<T> 
        where T : LocalizedContent
    {
        public RequiredMultiLanguageContent(IReadOnlyList<T> localizedContent) : base(localizedContent)
        {
        }

        protected override void CheckContent(IReadOnlyList<T> localizedContent)
        {
            if (!localizedContent.Any())
            {
                throw new TorsatraException("localizedContent cant be empty");
            }

            // Emptiness is checked first, and duplicates after that.
            base.CheckContent(localizedContent);
        }
    }
}
