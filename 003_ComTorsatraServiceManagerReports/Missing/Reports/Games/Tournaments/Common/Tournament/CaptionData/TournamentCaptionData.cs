using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.CaptionData
{
    /// <summary>
<<<<<<< HEAD
    /// What names a tournament in a link: its name and its start in local time.
=======
    /// What a link to a tournament shows of it; StartDate is UTC.
>>>>>>> tourn
    /// </summary>
    public class TournamentCaptionData
    {
        public TournamentCaptionData(TTournamentCaption transport, IServer server)
        {
            Name = transport.name;
<<<<<<< HEAD
            StartDate = transport.startDate == null ? (DateTime?)null : TimeZoneManager.Instance.GetLocal(transport.startDate.Value);
=======
            BuyIn = transport.buyIn.GetMoney();
            StartDate = transport.startDate;
>>>>>>> tourn
        }

        public string Name { get; }

<<<<<<< HEAD
=======
        public Money BuyIn { get; }

>>>>>>> tourn
        public DateTime? StartDate { get; }
    }

    public static class TournamentCaptionDataFormatter
    {
        public static string Format(TournamentCaptionData data, IServer server)
        {
<<<<<<< HEAD
            return Format(data, new SessionContext(server).ServerFormatProvider);
        }

        /// <summary>
        /// Like "Sunday Million (05.01.2030 18:30)"; null without data.
        /// </summary>
        public static string Format(TournamentCaptionData data, IFormatProvider formatProvider)
        {
            return data == null ? null : data.StartDate == null ? data.Name : string.Format(formatProvider, "{0} ({1:g})", data.Name, data.StartDate);
        }
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TTournamentCaption
    {
        public string name;

        public DateTime? startDate;
    }
}
=======
            return Format(data, SessionDataCache.Instance[server].ServerFormatProvider);
        }

        /// <summary>
        /// Name, buy-in and local start, such as "Sunday Million, 10.00 USD, 12 Jan 2026 18:00".
        /// </summary>
        public static string Format(TournamentCaptionData data, IFormatProvider formatProvider)
        {
            var caption = string.Format(formatProvider, "{0}, {1}", data.Name, data.BuyIn);
            return data.StartDate.HasValue
                ? caption + ", " + TimeZoneManager.Instance.GetLocal(data.StartDate.Value).ToString(TournamentDateFormatProvider.DateFormat, formatProvider)
                : caption;
        }
    }
}
>>>>>>> tourn
