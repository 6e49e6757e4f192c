using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common
{
    internal enum TourneySettingStatus
    {
        Opened,
        Closed,
        Disabled
    }

    /// <summary>
    /// A tournament setting as its editor shows it; ScheduleStartedDate is when its schedule was
    /// enabled.
    /// </summary>
    internal class BLBaseTournamentSetting : BLBase
    {
        public BLBaseTournamentSetting(BLGUID guid)
        {
            Guid = guid;
        }

        public TourneySettingStatus Status { get; set; }

        public BLBaseSchedule Schedule { get; set; }

        public Instant? ScheduleStartedDate { get; set; }
    }

    /// <summary>
    /// How the tournament setting editor was opened.
    /// </summary>
    internal class TournamentSettingsBean
    {
        public OperationType OperationType { get; set; }

        public bool IsScheduleSettingsReadOnly { get; set; }
    }
}
