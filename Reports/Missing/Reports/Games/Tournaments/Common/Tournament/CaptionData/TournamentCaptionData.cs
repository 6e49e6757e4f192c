/*
 * Builds the caption that a tournament link shows. TournamentCaptionData copies the name, buy-in
 * and optional start from the transport, and the formatter joins them into one string. The IServer
 * overload takes that server's format provider from SessionDataCache and delegates to the
 * IFormatProvider overload, which does the work.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.CaptionData
{
    /// <summary>
    /// What a link to a tournament shows of it; StartDate is UTC.
    /// </summary>
    public class TournamentCaptionData
    {
        public TournamentCaptionData(TTournamentCaption transport, IServer server)
        {
            Name = transport.name;
            BuyIn = transport.buyIn.GetMoney();
            StartDate = transport.startDate;
        }

        public string Name { get; }

        public Money BuyIn { get; }

        public DateTime? StartDate { get; }
    }

    public static class TournamentCaptionDataFormatter
    {
        public static string Format(TournamentCaptionData data, IServer server)
        {
            return Format(data, SessionDataCache.Instance[server].ServerFormatProvider);
        }

        /// <summary>
        /// Name, buy-in and local start, such as "Sunday Million, 10.00 USD, 12 Jan 2026 18:00".
        /// </summary>
        public static string Format(TournamentCaptionData data, IFormatProvider formatProvider)
        {
            // Name and buy-in are always present. The start date is appended only when known, so a
            // tournament with no start date shows just these two parts.
            var caption = string.Format(formatProvider, "{0}, {1}", data.Name, data.BuyIn);
            return data.StartDate.HasValue
                ? caption + ", " + TimeZoneManager.Instance.GetLocal(data.StartDate.Value).ToString(TournamentDateFormatProvider.DateFormat, formatProvider)
                : caption;
        }
    }
}
