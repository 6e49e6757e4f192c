using System.Collections.Generic;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule.Timeline;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Timeline;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View
{
    /// <summary>
    /// The tournament setting editor: the setting's name on the general page with its
    /// accessibility, and the schedule's timeline (an existing setting's tournaments, and the
    /// planned starts of its schedule where the timeline plans them); a new setting is saved with
    /// its schedule disabled.
    /// </summary>
    internal class TournamentSettingViewModel : AsyncValidateSaveViewModel
    {
        private readonly TournamentSettingsRepository repository;
        private BLBaseTournamentSetting setting;
        private string name;

        public TournamentSettingViewModel(BLBaseTournamentSetting setting, TournamentSettingsBean bean, TournamentSettingsRepository repository, ScheduleTimelineRepository timelineRepository)
        {
            this.setting = setting;
            this.repository = repository;
            name = setting.Name;
            var messenger = new Messenger();
            messenger.Register<ScheduleSaveRequestMessage>(this, message => LoadPlanned());
            TimeLine = new TimeLineViewModel(messenger, timelineRepository);
            messenger.Send(new TimeZoneChangeMessage(DateTimeZone.Utc));
            TimeLine.Load(bean);
            TimeLine.SetTournamentSetting(setting);

            if (setting.Schedule != null && TimeLine.IsLoadPlannedEnabled)
            {
                TimeLine.OnScheduleTypeChanged(setting.Schedule is BLOnceSchedule);
                TimeLine.LoadPlanned(setting.Schedule);
            }
        }

        public static TournamentSettingViewModel Create(IServer server, bool isSitNGo, bool isSatellite = false)
        {
            var setting = new BLBaseTournamentSetting(new BLGUID(BLBaseGUID.EmptyGuid, server)) { IsSitNGo = isSitNGo, IsSatellite = isSatellite, Status = TourneySettingStatus.Disabled };
            return new TournamentSettingViewModel(setting, new TournamentSettingsBean { OperationType = OperationType.Create }, new TournamentSettingsRepository(server), new ScheduleTimelineRepository(server));
        }

        /// <summary>
        /// The editor of a setting of the server.
        /// </summary>
        public static TournamentSettingViewModel Edit(BLBaseTournamentSetting setting)
        {
            return new TournamentSettingViewModel(setting, new TournamentSettingsBean { OperationType = OperationType.Edit }, new TournamentSettingsRepository(setting.Server), new ScheduleTimelineRepository(setting.Server));
        }

        public string Title => setting.Kind + " setting";

        public string Name
        {
            get => name;
            set => SetPropertyValue(ref name, value);
        }

        public TimeLineViewModel TimeLine { get; }

        /// <summary>
        /// The setting as the server keeps it after the last save.
        /// </summary>
        public BLBaseTournamentSetting Setting => setting;

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (propertyName == nameof(Name) && string.IsNullOrWhiteSpace(Name))
            {
                yield return new ValidationError("Name is required");
            }
        }

        protected override async Task Save()
        {
            setting.Name = Name.Trim();
            var result = await repository.Set(setting);
            if (result.IsLoaded)
            {
                result.Value.Schedule = setting.Schedule;
                setting = result.Value;
            }

            OnSave(result.IsLoaded);
        }

        /// <summary>
        /// The timeline plans the starts of the setting's schedule; a setting without one has none.
        /// </summary>
        private void LoadPlanned()
        {
            if (setting.Schedule != null)
            {
                TimeLine.LoadPlanned(setting.Schedule);
            }
        }
    }
}
