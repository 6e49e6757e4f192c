using System;
using Com.Torsatra.ServiceManager.BizLogic;
<<<<<<< HEAD
=======
using Com.Torsatra.ServiceManager.Reports.Common;
>>>>>>> tourn
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.CaptionData
{
    /// <summary>
<<<<<<< HEAD
    /// What names a tournament setting in a link: its name.
=======
    /// What a link to a tournament setting shows of it.
>>>>>>> tourn
    /// </summary>
    public class TournamentSettingsCaptionData
    {
        public TournamentSettingsCaptionData(TTournamentSettingsCaption transport, IServer server)
        {
            Name = transport.name;
<<<<<<< HEAD
        }

        public string Name { get; }
=======
            BuyIn = transport.buyIn.GetMoney();
        }

        public string Name { get; }

        public Money BuyIn { get; }
>>>>>>> tourn
    }

    public static class TournamentSettingsCaptionDataFormatter
    {
        public static string Format(TournamentSettingsCaptionData data, IServer server)
        {
<<<<<<< HEAD
            return data?.Name;
        }

        public static string Format(TournamentSettingsCaptionData data, IFormatProvider formatProvider)
        {
            return data?.Name;
        }
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TTournamentSettingsCaption
    {
        public string name;
    }
}
=======
            return Format(data, SessionDataCache.Instance[server].ServerFormatProvider);
        }

        /// <summary>
        /// Name and buy-in, such as "Sunday Million, 10.00 USD".
        /// </summary>
        public static string Format(TournamentSettingsCaptionData data, IFormatProvider formatProvider)
        {
            return string.Format(formatProvider, "{0}, {1}", data.Name, data.BuyIn);
        }
    }
}
>>>>>>> tourn
