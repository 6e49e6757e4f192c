using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.CaptionData
{
    /// <summary>
    /// What names a tournament setting in a link: its name.
    /// </summary>
    public class TournamentSettingsCaptionData
    {
        public TournamentSettingsCaptionData(TTournamentSettingsCaption transport, IServer server)
        {
            Name = transport.name;
        }

        public string Name { get; }
    }

    public static class TournamentSettingsCaptionDataFormatter
    {
        public static string Format(TournamentSettingsCaptionData data, IServer server)
        {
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
