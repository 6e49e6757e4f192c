/*
 * Declares the tournament-setting transport and the server method IDs, and wraps the save and
 * schedule-enable calls in a repository. A report descriptor ties the list to
 * GET_TOURNAMENT_SETTINGS and offers the edit and enable-schedule actions on its rows, with
 * editing as the default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Tournaments.EnableTournamentSchedule;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TTournamentSetting : TBaseObject
    {
        public string name;

        public bool sitNGo;

        public bool satellite;

        public int status;

        public DateTime? scheduleStarted;

        public TPeriodicalSchedule schedule;
    }
}

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common
{
    internal static class TournamentSettingMethodIds
    {
        /// <summary>
        /// Each ID's name comes from nameof, so the string sent always matches the field name.
        /// </summary>
        public static readonly MethodId GET_TOURNAMENT_SETTINGS = new MethodId(nameof(GET_TOURNAMENT_SETTINGS), "Get tournament settings");

        public static readonly MethodId SET_TOURNAMENT_SETTING = new MethodId(nameof(SET_TOURNAMENT_SETTING), "Set tournament setting");

        public static readonly MethodId ENABLE_TOURNAMENT_SCHEDULE = new MethodId(nameof(ENABLE_TOURNAMENT_SCHEDULE), "Enable tournament schedule");
    }

    internal class TournamentSettingsRepository : BaseRepository
    {
        public TournamentSettingsRepository(IServer server) : base(server)
        {
        }

        /// <summary>
        /// Saves the setting; the server answers with the setting as it keeps it.
        /// </summary>
        public async Task<CallResult<BLBaseTournamentSetting>> Set(BLBaseTournamentSetting setting)
        {
            var transport = new TTournamentSetting
            {
                guid = setting.Guid?.PrepareGuid(),
                name = setting.Name,
                sitNGo = setting.IsSitNGo,
                satellite = setting.IsSatellite,
                status = (int)setting.Status,
                scheduleStarted = setting.ScheduleStartedDate?.ToDateTimeUtc(),
                schedule = (setting.Schedule as BLBasePeriodicalSchedule)?.CreateTransport()
            };
            var result = await SimplifiedServiceCall.AsyncCallTask(TournamentSettingMethodIds.SET_TOURNAMENT_SETTING, server, new object[] { transport }, typeof(BLBaseTournamentSetting));
            // The server's reply is read as BLBaseTournamentSetting objects and the first one is
            // taken. A null object list counts as none.
            var saved = result.Objects?.OfType<BLBaseTournamentSetting>().FirstOrDefault();
            // Empty is returned unless the call loaded and the reply held a setting, so a loaded
            // call with no setting in its reply still counts as failed.
            return result.IsLoaded && saved != null ? new CallResult<BLBaseTournamentSetting>(saved) : CallResult<BLBaseTournamentSetting>.Empty;
        }

        public async Task<bool> EnableSchedule(BLBaseGUID settingId)
        {
            // Only the prepared guid is sent. The result reports whether the call loaded, and no
            // setting comes back.
            var result = await SimplifiedServiceCall.AsyncCallTask(TournamentSettingMethodIds.ENABLE_TOURNAMENT_SCHEDULE, server, settingId.PrepareGuid());
            return result.IsLoaded;
        }
    }

    /// <summary>
    /// The tournament and sit'n'go settings; it belongs in Poker games. A row opens its setting.
    /// </summary>
    public class TournamentSettingsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Tournament settings";

        public override MethodId LoadingMethodId => TournamentSettingMethodIds.GET_TOURNAMENT_SETTINGS;

        public override Type TargetObjectType => typeof(BLBaseTournamentSetting);

        public override Type FilterReportType => typeof(BLEmptyFilter);

        /// <summary>
        /// No filter panel is shown, since the list uses BLEmptyFilter.
        /// </summary>
        public override bool VisibleFilter => false;

        /// <summary>
        /// Uses the same permission text as EditTournamentSettingAction.
        /// </summary>
        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Tournament settings (Server Explorer)");

        /// <summary>
        /// Builds new action instances on every read.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new EditTournamentSettingAction(),
            new EnableTournamentScheduleAction()
        };

        public override Type DefaultActionType => typeof(EditTournamentSettingAction);
    }
}
