/*
 * Builds the caption that a tournament setting link shows: the name and buy-in copied from the
 * transport, joined by the formatter. The IServer overload takes the server's format provider from
 * SessionDataCache and delegates to the IFormatProvider overload.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.CaptionData
{
    /// <summary>
    /// What a link to a tournament setting shows of it.
    /// </summary>
    public class TournamentSettingsCaptionData
    {
        public TournamentSettingsCaptionData(TTournamentSettingsCaption transport, IServer server)
        {
            Name = transport.name;
            BuyIn = transport.buyIn.GetMoney();
        }

        public string Name { get; }

        public Money BuyIn { get; }
    }

    public static class TournamentSettingsCaptionDataFormatter
    {
        public static string Format(TournamentSettingsCaptionData data, IServer server)
        {
            return Format(data, SessionDataCache.Instance[server].ServerFormatProvider);
        }

        /// <summary>
        /// Name and buy-in, such as "Sunday Million, 10.00 USD".
        /// </summary>
        public static string Format(TournamentSettingsCaptionData data, IFormatProvider formatProvider)
        {
            // Unlike a tournament caption there is no start date, so the result is always two
            // comma-separated parts; a name that contains a comma makes it look like more.
            return string.Format(formatProvider, "{0}, {1}", data.Name, data.BuyIn);
        }
    }
}
