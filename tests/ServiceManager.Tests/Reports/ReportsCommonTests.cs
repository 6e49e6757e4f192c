/*
 * Checks small shared report types without a server. These are multi-language content that keeps
 * one item per language code, the orderings used for language tabs, localized strings and wallet
 * tabs, and ranged values whose ranges are derived from sorted thresholds. Each test builds its
 * objects directly and asserts on order, equality or the exception thrown for bad input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.LocalizedText;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs;
using Xunit;

namespace ServiceManager.Tests
{
    public class ReportsCommonTests
    {
        /// <summary>
        /// Passes a null code through as a null LanguageCode, so the ArgumentNullException check
        /// reaches the LocalizedContent constructor's own guard.
        /// </summary>
        private class Text : LocalizedContent
        {
            public Text(string code)
                : base(code == null ? null : new LanguageCode(code))
            {
            }
        }

        [Fact]
        public void MultiLanguageContentHoldsOneItemPerLanguageAndRequiredOneAtLeastOne()
        {
            var content = new MultiLanguageContent<Text>(new Text[0]);

            // Codes that differ only by case are one language: en and DE are accepted and DE is
            // kept as de, while de, fr, De throws and leaves the earlier content in place.
            content.SetLocalizedContent(new[] { new Text("en"), new Text("DE") });
            Assert.Throws<TorsatraException>(() => content.SetLocalizedContent(new[] { new Text("de"), new Text("fr"), new Text("De") }));
            Assert.Equal(new[] { "en", "de" }, content.LocalizedContent.Select(text => (string)text.LanguageCode));
            Assert.Throws<ArgumentNullException>(() => new Text(null));
            // The required variant refuses an empty set but accepts a single item.
            Assert.Throws<TorsatraException>(() => new RequiredMultiLanguageContent<Text>(new Text[0]));
            Assert.Single(new RequiredMultiLanguageContent<Text>(new[] { new Text("en") }).LocalizedContent);
            Assert.True(new LanguageCode("EN") == LanguageCode.English);
        }

        [Fact]
        public void LanguagesComeDefaultFirstThenEnglishThenFilledThenByCode()
        {
            var texts = new MultiLanguageTextViewModel();

            // The expected order is the default de first, then en, then languages with text (it),
            // then the rest by code (es, fr). The single space for es counts as empty, so
            // GetContent returns only it, and the default-language view model is it, the only
            // filled one, though de is the default.
            texts.AddLocalizedContent(new[] { "fr", "en", "es", "de", "it" }.Select(code => new Language(new LanguageCode(code), code)).ToList(), new LanguageCode("de"));
            texts.SetContent(new Dictionary<LanguageCode, string> { [new LanguageCode("it")] = "Ciao", [new LanguageCode("es")] = " " });

            Assert.Equal(new[] { "de", "en", "it", "es", "fr" }, texts.LocalizedContentViewModels.Select(text => (string)text.LanguageCode));
            Assert.Equal("it", (string)texts.DefaultLanguageLocalizedContentViewModel.LanguageCode);
            Assert.Equal(new[] { "it" }, texts.GetContent().Keys.Select(code => (string)code));

            var comparer = new LocalizedTextComparer(new LanguageCode("de"));
            // For BLLocalizedString the expected order is de (default), en, then fr with text,
            // then es (null) and it (empty string), so an empty string ranks with the unfilled
            // entries, which keep their code order.
            var strings = new[] { ("fr", "Salut"), ("es", null), ("en", null), ("de", null), ("it", "") }
                .Select(pair => new BLLocalizedString(new LanguageCode(pair.Item1)) { Text = pair.Item2 }).ToList();

            strings.Sort(comparer);
            Assert.Equal(new[] { "de", "en", "fr", "es", "it" }, strings.Select(text => (string)text.LanguageCode));
            var filled = new LocalizedTextViewModel { Text = "a" };
            var empty = new LocalizedTextViewModel();

            filled.SetLanguage(new Language(new LanguageCode("fr"), "French"), false);
            empty.SetLanguage(new Language(new LanguageCode("es"), "Spanish"), false);
            // The same comparer takes LocalizedTextViewModel: filled fr sorts ahead of empty es
            // although es comes first by code.
            Assert.True(comparer.Compare(filled, empty) < 0);
        }

        [Fact]
        public void WalletTabsComeDefaultFirstThenFilledThenByName()
        {
            var tabs = new[]
            {
                new WalletParameters(new BLBaseGUID("3"), "EUR", true),
                new WalletParameters(new BLBaseGUID("4"), "CP", false),
                new WalletParameters(new BLBaseGUID("2"), "AUD", true),
                new WalletParameters(new BLBaseGUID("1"), "USD", true),
                new WalletParameters(new BLBaseGUID("5"), "BTC", false)
            };

            // With default id 1, USD comes first, then the tabs whose third argument is false by
            // name (BTC, CP), then those with true by name (AUD, EUR).
            var sorted = tabs.OrderBy(tab => tab, new WalletComparer(new BLBaseGUID("1"))).Select(tab => tab.WalletName);

            Assert.Equal(new[] { "USD", "BTC", "CP", "AUD", "EUR" }, sorted);
        }

        [Fact]
        public void RangedValuesAreSortedAndEachRangeEndsBeforeTheNextBegins()
        {
            // Thresholds are sorted on construction, and each range ends 0.01 below the next
            // threshold, with the last one open: 1 → 9.99, 10 → 99.99, 100 → null.
            var values = new RangedValues(new BLBaseGUID("1"), new[] { new RangedValue(100, 3), new RangedValue(1, 1), new RangedValue(10, 2) });

            Assert.Equal(new decimal[] { 1, 10, 100 }, values.Values.Select(value => value.Threshold));
            Assert.Equal(new decimal?[] { 9.99m, 99.99m, null }, values.Values.Select(value => value.Range.To));
            // Equality ignores input order, since reversed values are sorted again, but not the
            // contents.
            Assert.True(values.Equals(values.WithValues(values.Values.Reverse())));
            Assert.False(values.Equals(values.WithValues(new[] { new RangedValue(1, 1) })));
            // A zero threshold is out of range, and a value of -1 is refused under
            // PositiveValueSpecification.
            Assert.Throws<ArgumentOutOfRangeException>(() => new RangedValue(0, 1));
            Assert.Throws<ArgumentException>(() => new RangedValues(new BLBaseGUID("1"), new[] { new RangedValue(1, -1) }, new PositiveValueSpecification()));
        }
    }
}
