/*
 * Holds one tournament or sit'n'go setting as the client works with it, filled from the
 * TTournamentSetting the server sends, together with the flags that record how its editor was
 * opened. The transport constructor turns raw fields into typed ones. The repository later turns
 * them back into a transport when saving.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule;
using Com.Torsatra.ServiceManager.TransportLayer;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common
{
    /// <summary>
    /// Status is built from the integer status by a plain cast, so 0, 1 and 2 map to Opened, Closed
    /// and Disabled in declaration order. Reordering the members changes that mapping.
    /// </summary>
    internal enum TourneySettingStatus
    {
        Opened,
        Closed,
        Disabled
    }

    /// <summary>
    /// A tournament or sit'n'go setting as its editor and the settings list show it;
    /// ScheduleStartedDate is when its schedule was enabled.
    /// </summary>
    internal class BLBaseTournamentSetting : BLReportBase
    {
        /// <summary>
        /// Leaves every field except Guid at its default, so Name is null and Status is Opened.
        /// </summary>
        public BLBaseTournamentSetting(BLGUID guid)
        {
            Guid = guid;
        }

        protected BLBaseTournamentSetting(TTournamentSetting transport, IServer server) : base(transport, server)
        {
            Name = transport.name;
            IsSitNGo = transport.sitNGo;
            IsSatellite = transport.satellite;
            Status = (TourneySettingStatus)transport.status;
            // A missing start stays null. NodaTime's FromDateTimeUtc expects a DateTime whose kind
            // is Utc.
            ScheduleStartedDate = transport.scheduleStarted.HasValue ? Instant.FromDateTimeUtc(transport.scheduleStarted.Value) : null;
            Schedule = transport.schedule == null ? null : BLBasePeriodicalSchedule.Create(transport.schedule);
        }

        [CommonCategory]
        [DisplayText("Name")]
        public string Name { get; set; }

        public bool IsSitNGo { get; set; }

        public bool IsSatellite { get; set; }

        /// <summary>
        /// Derived on each read: a sit'n'go satellite gives "Sit'n'go satellite", and a plain
        /// tournament gives "Tournament".
        /// </summary>
        [CommonCategory]
        [DisplayText("Type")]
        public string Kind => (IsSitNGo ? "Sit'n'go" : "Tournament") + (IsSatellite ? " satellite" : string.Empty);

        [CommonCategory]
        [DisplayText("Status")]
        public TourneySettingStatus Status { get; set; }

        public BLBaseSchedule Schedule { get; set; }

        public Instant? ScheduleStartedDate { get; set; }

        public override string GetCaption()
        {
            return Name;
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(Name), nameof(Kind), nameof(Status) };
        }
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
