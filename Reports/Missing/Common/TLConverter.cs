using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// Converts values between the business objects and the transport: Prepare* towards the
    /// server, Get* from it. A missing id stays null both ways.
    /// </summary>
    public static class TLConverter
    {
        public static BLBaseGUID GetBaseGUID(this TGuid guid)
        {
            return TLConverterBase.GetBaseGUID(guid);
        }

        public static BLGUID GetGUID(this IServer server, TGuid guid)
        {
            var id = GetBaseGUID(guid);
            return id == null ? null : new BLGUID(id, server);
        }

        public static TGuid PrepareGuid(this BLBaseGUID guid)
        {
            return guid == null ? null : new TGuid { id = guid.Value };
        }

        public static TGuid[] PrepareGuidArray(IEnumerable<BLBaseGUID> guids)
        {
            return guids.Select(PrepareGuid).ToArray();
        }

        public static TGuid[] PrepareGUIDArray(this IEnumerable<BLBaseGUID> guids)
        {
            return PrepareGuidArray(guids);
        }

        /// <summary>
        /// The ids of the objects.
        /// </summary>
        public static TGuid[] PrepareGUIDArray(IEnumerable<BLBase> objects)
        {
            return PrepareGuidArray(objects.Select(obj => obj.Guid));
        }

        /// <summary>
        /// The chosen ids of the selector; null when there is no selector.
        /// </summary>
        public static TGuid[] PrepareGUIDArray(IBaseMultiSelector<BLBaseGUID> selector)
        {
            return selector?.GetSelectedIds().PrepareGUIDArray();
        }

        /// <summary>
        /// The text trimmed; a blank text is null.
        /// </summary>
        public static string PrepareString(this string text)
        {
            return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
        }

        public static DateTime GetDateTime(this DateTime? date)
        {
            return TLConverterBase.GetDateTime(date);
        }

        public static DateTime? GetDateTimeNullable(this DateTime? date)
        {
            return date.HasValue ? TLConverterBase.GetDateTime(date) : (DateTime?)null;
        }

        /// <summary>
        /// DateTime.MinValue, the business form of no date, goes as null.
        /// </summary>
        public static DateTime? PrepareDateTime(DateTime date)
        {
            return date == DateTime.MinValue ? (DateTime?)null : DateTime.SpecifyKind(date, DateTimeKind.Utc);
        }

        public static BLPlayer GetPlayer(TUser player, IServer server)
        {
            return player == null ? null : new BLPlayer(player, server);
        }

        /// <summary>
        /// The user who did it, or the system when no user did.
        /// </summary>
        public static BLInitiator GetInitiator(TInitiator initiator)
        {
            var user = initiator?.user;

            return user == null ? new BLInitiator("System", null) : new BLInitiator(user.name, GetBaseGUID(user.guid));
        }

        public static TimeSpan GetTimeSpan(long milliseconds)
        {
            return TimeSpan.FromMilliseconds(milliseconds);
        }

        public static TimeSpan? GetTimeSpan(long? milliseconds)
        {
            return milliseconds.HasValue ? GetTimeSpan(milliseconds.Value) : (TimeSpan?)null;
        }

        public static long? PrepareMilliseconds(TimeSpan? time)
        {
            return (long?)time?.TotalMilliseconds;
        }

        public static long PrepareMilliseconds(TimeSpan time)
        {
            return (long)time.TotalMilliseconds;
        }

        public static TimeSpan? GetTimeSpanFromMinutes(int? minutes)
        {
            return minutes.HasValue ? TimeSpan.FromMinutes(minutes.Value) : (TimeSpan?)null;
        }

        public static decimal GetDecimal(this double value)
        {
            return (decimal)value;
        }

        public static double PrepareDecimal(decimal value)
        {
            return (double)value;
        }

        public static decimal? GetDecimal(double? value)
        {
            return (decimal?)value;
        }

        public static double PrepareDecimal(decimal? value)
        {
            return (double)value.GetValueOrDefault();
        }

        /// <summary>
        /// The texts by language; a missing list is empty.
        /// </summary>
        public static IDictionary<LanguageCode, string> GetLocalizedStrings(this IEnumerable<TLocalizedString> strings)
        {
            return (strings ?? new TLocalizedString[0]).ToDictionary(text => text.language.Create(), text => text.value);
        }

        public static TLocalizedString[] PrepareLocalizedStrings(this IDictionary<LanguageCode, string> texts)
        {
            return texts.Select(text => new TLocalizedString { language = text.Key.ConvertToTransport(), value = text.Value }).ToArray();
        }

        /// <summary>
        /// A missing amount is zero.
        /// </summary>
        public static Money GetMoney(this TMoney money)
        {
            return money == null ? Money.ZERO : new Money(money.amount, GetBaseGUID(money.wallet));
        }

        /// <summary>
        /// An amount of a pocket; one not given is zero in the pocket's wallet, or null when asked.
        /// </summary>
        public static Money GetMoney(TPocketMoney money, BLWalletPocket walletPocket, bool nullIfMissing)
        {
            if (money == null)
            {
                return nullIfMissing ? null : new Money(0, walletPocket?.Wallet);
            }

            return new Money(money.amount, GetBaseGUID(money.wallet) ?? walletPocket?.Wallet);
        }

        /// <summary>
        /// The text of the id in the named dictionary of the server's session; null when it has
        /// none.
        /// </summary>
        public static string GetDictionaryValueByKey(string dictionaryName, TGuid key, IServer server)
        {
            var id = GetBaseGUID(key);
            return id != null && SessionDataCache.Instance[server].Dictionaries.GetDictionary(dictionaryName).TryGetValue(id, out var value) ? value : null;
        }

        /// <summary>
        /// The names as the server takes them: null when there are none, which means all.
        /// </summary>
        public static string[] PrepareNetworkNamesArray(IEnumerable<string> names)
        {
            var array = names?.ToArray();
            return array == null || array.Length == 0 ? null : array;
        }
    }
}
