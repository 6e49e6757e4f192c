/*
 * Checks the session data read after login. SessionContext and SessionDataCache expose the seed's
 * constants, enabled features, options, languages and wallet dictionaries, and the cache entry is
 * replaced after a logout and a new login. Other tests cover Money formatting through the cache's
 * ServerFormatProvider, GuidEnumConverter mapping between enum values and ids, and the wallet
 * ranges tab built from WalletRangedValues. Each server test logs in through LoggedIn over the
 * shared seed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs.View;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class SessionDataTests
    {
        private static readonly string SeedPath = WriteSeed();

        /// <summary>
        /// Deleted has no id in the seed or in the converter test, which is how the null and
        /// refused cases are reached.
        /// </summary>
        private enum PackStatus
        {
            Published,
            Archived,
            Deleted
        }

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            // No Deleted constant is seeded, NO_SUCH_FEATURE is not a known key,
            // DefaultLanguageCode is given in upper case, and w1 and w2 carry the names, currency
            // codes and attribute values the wallet tests read.
            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "features": [ "SHORT_ID", "NO_SUCH_FEATURE" ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "AvatarsPackStatusIds", "name": "Published", "id": { "id": "p1" } },
                      { "group": "AvatarsPackStatusIds", "name": "Archived", "id": { "id": "p2" } },
                      { "group": "UserTypes", "name": "Player", "id": { "id": "u1" } },
                      { "group": "Options", "name": "DefaultLanguageCode", "id": { "id": "DE" } },
                      { "group": "Options", "name": "DowngradeLevelRule", "id": { "id": "ToPreviousLevel" } } ],
                    "TDictionary": [
                      { "name": "DYID_LANGUAGES", "items": [ { "id": { "id": "en" }, "value": "English" }, { "id": { "id": "de" }, "value": "German" } ] },
                      { "name": "DYID_AVATARS_PACK_STATUS", "items": [ { "id": { "id": "p1" }, "value": "Published" }, { "id": { "id": "p2" }, "value": "Archived" } ] },
                      { "name": "DYID_WALLET_TYPES", "items": [ { "id": { "id": "w1" }, "value": "US dollar" }, { "id": { "id": "w2" }, "value": "Comp points" } ] },
                      { "name": "DYID_WALLET_CURRENCY_CODES", "items": [ { "id": { "id": "w1" }, "value": "USD" }, { "id": { "id": "w2" }, "value": "CP" } ] },
                      { "name": "DYID_WALLET_ATTRIBUTES", "items": [ { "id": { "id": "w1" }, "value": "1" }, { "id": { "id": "w2" }, "value": "64" } ] } ]
                  }
                }
                """);

            return path;
        }

        private static async Task<ServerConnect> LoggedIn()
        {
            // The URL given here is what WebDocPageUrl is expected to return.
            var server = new ServerConnect("test-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(SeedPath));

            Assert.True(await server.Login("admin", "secret"));
            return server;
        }

        [Fact]
        public async Task SessionDataComesFromTheLoggedInSession()
        {
            var context = new SessionContext(await LoggedIn());
            var data = context.SessionData;

            Assert.Equal(new BLBaseGUID("p2"), data.Constants.AvatarsPackStatusIds.Archived);
            // A constant missing from the seed reads as null instead of throwing.
            Assert.Null(data.Constants.AvatarsPackStatusIds.Deleted);
            Assert.Equal(new BLBaseGUID("u1"), context.Constants.UserTypes.Player);
            // Only recognised keys are kept, so NO_SUCH_FEATURE is dropped.
            Assert.Equal(new[] { FeatureKeys.SHORT_ID }, context.Features);
            Assert.True(new Feature(FeatureKeys.SHORT_ID).IsEnabled(context.Features));
            Assert.False(new FeatureNot(FeatureKeys.SHORT_ID).IsEnabled(context.Features));
            // The seeded DE compares equal to lower-case de.
            Assert.Equal(new LanguageCode("de"), data.Options.DefaultLanguageCode);
            Assert.Equal(DowngradeLevelRule.ToPreviousLevel, data.Options.DowngradeLevelRule);
            // An option absent from the seed reads as null.
            Assert.Null(data.Options.PlayerEmailConfirmationNewPlayerTemplateId);
            // OrderByCode puts the default language first, so German comes before English.
            Assert.Equal(new[] { "German", "English" }, data.Languages.OrderByCode(data.Options.DefaultLanguageCode).Select(language => language.Name));
            // Only w1's seeded attribute value falls under General, while All keeps both wallet
            // types.
            Assert.Equal(new[] { "w1" }, KeysOf(data.GetWalletTypes(WalletAttributes.General)));
            Assert.Equal(2, data.GetWalletTypes(WalletAttributes.All).Count);
            // The code is looked up by wallet id in DYID_WALLET_CURRENCY_CODES.
            Assert.Equal("CP", data.GetWalletCurrencyCode(new BLGUID(new BLBaseGUID("w2"), context.Server)));
            Assert.Equal("http://localhost", context.WebDocPageUrl.Value);
        }

        [Fact]
        public async Task SessionDataIsReadAgainAfterANewLogin()
        {
            var server = await LoggedIn();
            var first = SessionDataCache.Instance[server];

            // Repeated reads for one login return the same cached instance.
            Assert.Same(first, SessionDataCache.Instance[server]);
            await server.Logout();
            // After logout the cache still answers, but its constants are empty.
            Assert.Null(SessionDataCache.Instance[server].Constants.UserTypes.Player);
            Assert.True(await server.Login("admin", "secret"));
            // A new login makes the cache build a new instance, filled from the seed again.
            Assert.NotSame(first, SessionDataCache.Instance[server]);
            Assert.Equal(new BLBaseGUID("u1"), SessionDataCache.Instance[server].Constants.UserTypes.Player);
        }

        [Fact]
        public async Task MoneyShowsAsItsWalletShowsMoney()
        {
            // The expected group and decimal separators assume the invariant culture, which this
            // sets for the current thread.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var provider = SessionDataCache.Instance[await LoggedIn()].ServerFormatProvider;
            var dollars = new Money(1234.5m, new BLBaseGUID("w1"));

            // Decimals follow the wallet: USD shows two places and CP none; a negative amount
            // keeps its sign, and the unknown wallet w9 shows two places with no code.
            Assert.Equal("1,234.50 USD", dollars.ToString(provider));
            Assert.Equal("1,234 CP", new Money(1234, new BLBaseGUID("w2")).ToString(provider));
            Assert.Equal("-5.00 USD", new Money(-5, new BLBaseGUID("w1")).ToString(provider));
            Assert.Equal("7.00", new Money(7, new BLBaseGUID("w9")).ToString(provider));
            // The provider also formats Money placed in a composite format string.
            Assert.Equal("+ 1,234.50 USD fee", new StringBuilder().AppendFormat(provider, "+ {0} fee", dollars).ToString());
            Assert.True(dollars > Money.ZERO);
            // Comparison with ZERO also works when the wallet is null.
            Assert.False(new Money(-1, null) > Money.ZERO);
            Assert.True(Money.ZERO < dollars);
        }

        [Fact]
        public void GuidEnumConverterMapsValuesAndIdsBothWaysAndRefusesUnknownOnes()
        {
            // Deleted maps to null, so it has no id and CreateId refuses it; CreateEnum refuses
            // the unknown id p9.
            var converter = new GuidEnumConverter<PackStatus>(new Dictionary<PackStatus, BLBaseGUID>
            {
                [PackStatus.Published] = new BLBaseGUID("p1"),
                [PackStatus.Archived] = new BLBaseGUID("p2"),
                [PackStatus.Deleted] = null
            });

            // CreateEnum accepts a transport TGuid or a BLGUID, and list conversion keeps the
            // input order.
            Assert.Equal(PackStatus.Archived, converter.CreateEnum(new TGuid { id = "p2" }));
            Assert.Equal(PackStatus.Published, converter.CreateEnum(new BLGUID(new BLBaseGUID("p1"), null)));
            Assert.Equal(new[] { PackStatus.Archived, PackStatus.Published }, converter.CreateEnumList(new[] { new TGuid { id = "p2" }, new TGuid { id = "p1" } }));
            Assert.Equal(new BLBaseGUID("p2"), converter.CreateId(PackStatus.Archived));
            Assert.Equal(new[] { new BLBaseGUID("p1") }, converter.CreateIdsList(new[] { PackStatus.Published }));
            Assert.Throws<ArgumentOutOfRangeException>(() => converter.CreateEnum(new TGuid { id = "p9" }));
            Assert.Throws<ArgumentOutOfRangeException>(() => converter.CreateId(PackStatus.Deleted));

            var names = new Dictionary<BLBaseGUID, string> { [new BLBaseGUID("p1")] = "Live", [new BLBaseGUID("p2")] = "Old" };

            // ConvertDictionary re-keys the names by enum value, and the optional list limits the
            // result to those values.
            Assert.Equal(new Dictionary<PackStatus, string> { [PackStatus.Published] = "Live", [PackStatus.Archived] = "Old" }, converter.ConvertDictionary(names));
            Assert.Equal(new Dictionary<PackStatus, string> { [PackStatus.Archived] = "Old" }, converter.ConvertDictionary(names, new[] { PackStatus.Archived }));
        }

        [Fact]
        public async Task WalletRangesTabLinksItsRangesAndIsFilledOnceTheyDifferFromTheDefault()
        {
            var context = new SessionContext(await LoggedIn());
            // The single range is tied to w1 and equals the default set, so IsDefault is true and
            // the tab is not filled.
            var ranges = new WalletRangedValues(new[] { new RangedValue(1, 5) }, new AnyValueSpecification(), context);
            var tab = new RangedValuesViewModel(ranges.Ranges.Single(), ranges.DefaultRange, context);

            Assert.Equal(new BLBaseGUID("w1"), tab.WalletId);
            Assert.Equal("USD", tab.WalletName);
            Assert.True(ranges.IsDefault);
            Assert.False(tab.IsFilled);

            // The item AddCommand appends has no valid threshold yet, so GetRangedValues throws
            // ArgumentOutOfRangeException and the tab stays unfilled.
            tab.AddCommand.Execute(null);
            Assert.Throws<ArgumentOutOfRangeException>(() => tab.GetRangedValues());
            Assert.False(tab.IsFilled);

            // Threshold 10 after 1 gives one range ending at 9.99 and an open last range, which no
            // longer matches the default.
            tab.Items[1].From = 10;
            Assert.Equal(new decimal?[] { 9.99m, null }, tab.GetRangedValues().Values.Select(value => value.Range.To));
            Assert.True(tab.IsFilled);
            // Swapping in the edited tab's ranges makes the whole set non-default.
            Assert.False(ranges.WithRanges(new[] { tab.GetRangedValues() }).IsDefault);
        }

        /// <summary>
        /// Yields each wallet type's Guid value so the assertion compares plain strings.
        /// </summary>
        private static IEnumerable<string> KeysOf(IReadOnlyDictionary<BLBaseGUID, BLWalletType> walletTypes)
        {
            foreach (var walletType in walletTypes.Values)
            {
                yield return walletType.Guid.Value;
            }
        }
    }
}
