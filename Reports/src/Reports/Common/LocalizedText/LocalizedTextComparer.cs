/*
 * Gives BLLocalizedString, LocalizedTextViewModel and language-to-text pairs a single ordering.
 * Each is wrapped in a LocalizedValue, and those are compared: default language first, English
 * second, non-empty text before empty, then ordinal by code.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.LocalizedText
{
    internal class LocalizedTextComparer : IComparer<BLLocalizedString>, 
        IComparer<LocalizedTextViewModel>, 
        IComparer<KeyValuePair<LanguageCode, string>>
    {
        private readonly LanguageCode defaultCode;

        public LocalizedTextComparer(LanguageCode defaultCode)
        {
            this.defaultCode = defaultCode;
        }

        public int Compare(BLLocalizedString first, BLLocalizedString next)
        {
            if (first == null || next == null)
            {
                // Non-null sorts before null, since true.CompareTo(false) is 1 when only first is
                // null.
                return (first == null).CompareTo(next == null);
            }

            var larger = new LocalizedValue(first.LanguageCode, first.Text);
            var smaller = new LocalizedValue(next.LanguageCode, next.Text);

            return Compare(larger, smaller);
        }

        public int Compare(LocalizedTextViewModel first, LocalizedTextViewModel next)
        {
            if (first == null || next == null)
            {
                return (first == null).CompareTo(next == null);
            }

            var larger = new LocalizedValue(first.LanguageCode, first.Text);
            var smaller = new LocalizedValue(next.LanguageCode, next.Text);

            return Compare(larger, smaller);
        }

        /// <summary>
        /// Pairs are value types, so this overload has no null check.
        /// </summary>
        public int Compare(KeyValuePair<LanguageCode, string> first, KeyValuePair<LanguageCode, string> next)
        {
            var larger = new LocalizedValue(first.Key, first.Value);
            var smaller = new LocalizedValue(next.Key, next.Value);
            return Compare(larger, smaller);
        }

        /// <summary>
        /// Empty means only null or "" here, so whitespace text counts as present, unlike IsFilled
        /// in the tab view models. The language rules come before text: with default language A, an
        /// empty English entry still sorts ahead of a filled language B.
        /// </summary>
        private int Compare(LocalizedValue first, LocalizedValue next)
        {
            if (first.LanguageCode.Equals(next.LanguageCode))
            {
                return 0;
            }

            if (first.LanguageCode.Equals(defaultCode))
            {
                return -1;
            }

            if (next.LanguageCode.Equals(defaultCode))
            {
                return 1;
            }

            if (first.LanguageCode.Equals(LanguageCode.English))
            {
                return -1;
            }

            if (next.LanguageCode.Equals(LanguageCode.English))
            {
                return 1;
            }

            var firstIsEmpty = string.IsNullOrEmpty(first.Value);
            var nextIsEmpty = string.IsNullOrEmpty(next.Value);

            if (firstIsEmpty && !nextIsEmpty)
            {
                return 1;
            }

            if (!firstIsEmpty && nextIsEmpty)
            {
                return -1;
            }

            // The codes are compared as strings through their conversion to String.
            return String.Compare(first.LanguageCode, next.LanguageCode, StringComparison.Ordinal);
        }

        /// <summary>
        /// Pairs a code with its text so that the three public overloads share one private
        /// comparison.
        /// </summary>
        private readonly struct LocalizedValue
        {
            public LocalizedValue(LanguageCode languageCode, string value)
            {
                LanguageCode = languageCode;
                Value = value;
            }

            public LanguageCode LanguageCode { get; }
            public string Value { get; }
        }
    }
}
