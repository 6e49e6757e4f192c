/*
 * Orders language tabs: default language first, English second, filled tabs before empty ones, and
 * finally by ordinal comparison of the language codes.
 */
using System;
using System.Collections.Generic;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;

using Com.Torsatra.ServiceManager.Reports.Common.Languages;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View
{
    internal class LocalizedContentViewModelComparer : IComparer<LocalizedContentViewModel>
    {
        private readonly LanguageCode defaultCode;

        public LocalizedContentViewModelComparer(LanguageCode defaultCode)
        {
            this.defaultCode = defaultCode;
        }

        public int Compare(LocalizedContentViewModel first, LocalizedContentViewModel next)
        {
            if (first == null || next == null)
            {
                // Non-null sorts before null; a null first gives true.CompareTo(false), which is
                // 1.
                return (first == null).CompareTo(next == null);
            }

            if (first.LanguageCode == next.LanguageCode)
            {
                return 0;
            }

            if (first.LanguageCode == defaultCode)
            {
                return -1;
            }

            if (next.LanguageCode == defaultCode)
            {
                return 1;
            }

            if (first.LanguageCode == LanguageCode.English)
            {
                return -1;
            }

            if (next.LanguageCode == LanguageCode.English)
            {
                return 1;
            }

            // Reached only when neither tab is the default language or English. Example: for two
            // other languages where only next is filled, the result is 1, so next comes first.
            var larger = first.IsFilled;
            var smaller = next.IsFilled;

            if (!larger && smaller)
            {
                return 1;
            }

            if (larger && !smaller)
            {
                return -1;
            }

            return String.Compare(first.LanguageCode, next.LanguageCode, StringComparison.Ordinal);
        }
    }
}
