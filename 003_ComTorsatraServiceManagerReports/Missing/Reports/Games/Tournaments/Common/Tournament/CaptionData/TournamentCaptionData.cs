using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.CaptionData
{
    /// <summary>
    /// What names a tournament in a link: its name and its start in local time.
    /// </summary>
    public class TournamentCaptionData
    {
        public TournamentCaptionData(TTournamentCaption transport, IServer server)
        {
            Name = transport.name;
            StartDate = transport.startDate == null ? (DateTime?)null : TimeZoneManager.Instance.GetLocal(transport.startDate.Value);
        }

        public string Name { get; }

        public DateTime? StartDate { get; }
    }

    public static class TournamentCaptionDataFormatter
    {
        public static string Format(TournamentCaptionData data, IServer server)
        {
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
