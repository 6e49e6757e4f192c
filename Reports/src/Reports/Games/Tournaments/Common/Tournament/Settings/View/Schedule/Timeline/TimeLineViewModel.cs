/*
 * Builds the schedule timeline for a tournament setting: finished starts, active starts and
 * planned future starts, in a selected time zone. Load and then SetTournamentSetting must run
 * first; the second loads finished and active starts from the repository unless in create mode.
 * Messenger handlers track time zone, schedule validity and announcement periods. A once schedule
 * turns its start dates into planned rows at once, while a periodical edit starts a 3-second
 * one-shot timer whose LoadPlanned sends ScheduleSaveRequestMessage. The public
 * LoadPlanned(BLBaseSchedule) then fetches events, adds planned rows, refreshes tooltips and feeds
 * NearestStartsViewModel.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.CommManagers.DictionaryService;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.TimeZone;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Schedule.Timeline;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Announcement;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Disable;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Periods;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.History.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Converters;
using Com.Torsatra.ServiceManager.Utils;
using DevExpress.Mvvm;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.View.Schedule.Timeline
{
   internal class TimeLineViewModel : BaseViewModel
   {
      private readonly IMessenger messenger;
      private readonly ScheduleTimelineRepository repository;
      /// <summary>
      /// One-shot delay for periodical edits: when it elapses, LoadPlanned() sends the save request
      /// that leads to planned starts being fetched.
      /// </summary>
      private readonly Timer timer;


      private TournamentSettingsBean bean;
      private DateTimeZone timeZone;
      private string header;
      private bool isStartValid;
      private bool isRepeatValid;
      private bool isDisableValid;
      private bool isScheduleValid;
      private bool isScheduleChanged;
      private bool isCreateMode;
      private bool isFinishedExpanded;
      private bool hasMoreFinished;
      private bool hasFinishedStarts;
      private bool isActiveAndPlannedVisible;
      private bool hasActiveStarts;
      private bool hasPlannedStarts;
      private bool isLoadPlannedEnabled;
      /// <summary>
      /// Starts true and is cleared by the first AddPlanned. While true, GetPlanned may count from
      /// ScheduleStartedDate and AddPlanned treats CanceledBeforeStart finished rows as taken
      /// starts.
      /// </summary>
      private bool plannedLoadedInFirstTime;

      private bool isAnnouncementValid;
      private TimeSpan announcePeriod;
      private TimeSpan registrationPeriod;
      private BLBaseTournamentSetting tournamentSetting;

      /// <summary>
      /// Caps the finished and active starts requested, the planned rows added per load and the
      /// nearest starts shown.
      /// </summary>
      private const int maxShownStartsCount = 20;


      public TimeLineViewModel(IMessenger messenger, ScheduleTimelineRepository repository)
      {
         this.messenger = messenger;
         this.repository = repository;

         messenger.Register<TimeZoneChangeMessage>(this, OnTimeZoneChanged);
         // The same message type is registered twice with different tokens, so once and periodical
         // start editors reach separate handlers.
         messenger.Register<StartScheduleChangedMessage>(this, SchedulePeriodTypes.Once, OnOnceScheduleChanged);
         messenger.Register<StartScheduleChangedMessage>(this, SchedulePeriodTypes.Periodical, OnPeriodicalStartChanged);
         messenger.Register<RepeatScheduleChangedMessage>(this, OnRepeatChanged);
         messenger.Register<DisableScheduleChangedMessage>(this, OnDisableChanged);
         messenger.Register<AnnouncementChangedMessage>(this, OnAnnouncementChanged);

         // AutoReset is false, so each restart yields at most one Elapsed. Elapsed comes on a
         // thread-pool thread, hence the Dispatcher.Invoke so LoadPlanned and its message handlers
         // run on the UI thread.
         timer = new Timer(3000) { AutoReset = false };
         timer.Elapsed += (sender, args) => Application.Current.Dispatcher.Invoke(LoadPlanned);

         // True so the first planned load can use ScheduleStartedDate and still match starts
         // canceled before start.
         plannedLoadedInFirstTime = true;

         FinishedRows = new();
         ActiveAndPlannedRows = new();

         CalculateFutureStartsCommand = new DelegateCommand(CalculateFutureStarts);

         NearestStartsViewModel = new NearestStartsViewModel(maxShownStartsCount);
      }


      public string Header
      {
         get => header;
         set => SetPropertyValue(ref header, value);
      }

      public bool IsScheduleChanged
      {
         get => isScheduleChanged;
         set => SetPropertyValue(ref isScheduleChanged, value);
      }

      public bool IsCreateMode
      {
         get => isCreateMode;
         set => SetPropertyValue(ref isCreateMode, value);
      }


      public bool IsFinishedExpanded
      {
         get => isFinishedExpanded;
         set => SetPropertyValue(ref isFinishedExpanded, value);
      }

      public bool HasMoreFinished
      {
         get => hasMoreFinished;
         set => SetPropertyValue(ref hasMoreFinished, value);
      }


      public ObservableCollection<TimeLineRowViewModel> FinishedRows { get; }
      public bool HasFinishedStarts
      {
         get => hasFinishedStarts;
         set => SetPropertyValue(ref hasFinishedStarts, value);
      }


      /// <summary>
      /// Write-only toggle: opening the active and planned section closes the finished one, and the
      /// reverse.
      /// </summary>
      private bool IsActiveAndPlannedExpanded
      {
         set => IsFinishedExpanded = !value;
      }


      public ObservableCollection<TimeLineRowViewModel> ActiveAndPlannedRows { get; }
      public bool IsActiveAndPlannedVisible
      {
         get => isActiveAndPlannedVisible;
         set => SetPropertyValue(ref isActiveAndPlannedVisible, value);
      }

      public bool HasActiveStarts
      {
         get => hasActiveStarts;
         set => SetPropertyValue(ref hasActiveStarts, value);
      }

      public bool HasPlannedStarts
      {
         get => hasPlannedStarts;
         set => SetPropertyValue(ref hasPlannedStarts, value);
      }

      public bool IsLoadPlannedEnabled
      {
         get => isLoadPlannedEnabled;
         set => SetPropertyValue(ref isLoadPlannedEnabled, value);
      }

      public ICommand CalculateFutureStartsCommand { get; }


      /// <summary>
      /// Both stay false until OnScheduleTypeChanged runs; until then the once and periodical
      /// handlers return without doing anything.
      /// </summary>
      private bool IsOnce { get; set; }
      private bool IsPeriodical { get; set; }


      public NearestStartsViewModel NearestStartsViewModel { get; }



      /// <summary>
      /// Must run before SetTournamentSetting, which reads IsCreateMode and IsReadOnly set here.
      /// </summary>
      public void Load(TournamentSettingsBean bean)
      {
         this.bean = bean;
         IsReadOnly = bean.IsScheduleSettingsReadOnly;
         var operationType = bean.OperationType;
         IsCreateMode = operationType is OperationType.Create or OperationType.Clone;
      }

      /// <summary>
      /// async void, so any failure from loading is caught here and handed to MessageHelper rather
      /// than thrown to the caller.
      /// </summary>
      public async void SetTournamentSetting(BLBaseTournamentSetting tournamentSetting)
      {
         this.tournamentSetting = tournamentSetting;
         var tournamentStatus = tournamentSetting.Status;
         // Example: a Disabled setting with a BLOnceSchedule hides the active and planned section
         // but still allows planned loading; a Closed one allows neither.
         IsActiveAndPlannedVisible = IsCreateMode == false && tournamentStatus is not (TourneySettingStatus.Closed
                                                                                       or TourneySettingStatus.Disabled);
         IsLoadPlannedEnabled = IsCreateMode || tournamentStatus is TourneySettingStatus.Opened
                                || tournamentStatus is TourneySettingStatus.Disabled && tournamentSetting.Schedule is BLOnceSchedule;
         // A setting being created or cloned has no saved starts to load.
         if (IsCreateMode)
         {
            return;
         }

         try
         {
            await LoadFinishedAndActive(tournamentSetting.Guid);
         }
         catch (Exception ex)
         {
            MessageHelper.ProcessError(ex);
         }
      }


      /// <summary>
      /// Every existing row and the nearest-starts view are moved to the new zone, then the
      /// periodical schedule is re-evaluated because planned local times depend on the zone.
      /// </summary>
      private void OnTimeZoneChanged(TimeZoneChangeMessage message)
      {
         timeZone = message.TimeZone;
         Header = $"Timeline ({timeZone.GetShortName()})";


         foreach (var row in FinishedRows)
         {
            row.SetTimeZone(timeZone);
         }
         foreach (var row in ActiveAndPlannedRows)
         {
            row.SetTimeZone(timeZone);
         }

         NearestStartsViewModel.SetTimeZone(timeZone);
         OnPeriodicalScheduleChanged();
      }


      /// <summary>
      /// Stopping the timer drops any pending periodical request when switching to a once schedule.
      /// </summary>
      public void OnScheduleTypeChanged(bool isOnce)
      {
         if (isOnce)
         {
            timer.Stop();
         }

         IsOnce = isOnce;
         IsPeriodical = !isOnce;
         OnPeriodicalScheduleChanged();
      }

      private void OnOnceScheduleChanged(StartScheduleChangedMessage message)
      {
         if (IsOnce == false)
         {
            return;
         }

         // In read-only mode the schedule counts as valid, so tooltips can still be shown.
         isScheduleValid = IsReadOnly || message.IsValid;
         // Planned rows are always rebuilt from scratch; active rows stay.
         RemovePlanned();
         IsScheduleChanged = false;
         // Planned rows appear only for a valid schedule and when loading is enabled; otherwise
         // the planned section is flagged empty.
         if (message.IsValid && IsLoadPlannedEnabled)
         {
            // Start dates are local times in the selected zone. InZoneLeniently shifts a time that
            // is skipped at a clock change forward and takes the earlier of an ambiguous time.
            var events = message.StartDates.Select(date =>
               new TimelineEvent(date.InZoneLeniently(timeZone).ToInstant(), false));
            AddPlanned(events);
         }
         else
         {
            HasPlannedStarts = false;
         }


         // Nearest starts are only filled for periodical schedules.
         NearestStartsViewModel.Hide();
         UpdateTooltips();
      }

      private void OnPeriodicalStartChanged(StartScheduleChangedMessage message)
      {
         isStartValid = message.IsValid;
         OnPeriodicalScheduleChanged();
      }

      private void OnRepeatChanged(RepeatScheduleChangedMessage message)
      {
         isRepeatValid = message.IsValid;
         OnPeriodicalScheduleChanged();
      }

      private void OnDisableChanged(DisableScheduleChangedMessage message)
      {
         isDisableValid = message.IsValid;
         OnPeriodicalScheduleChanged();
      }

      /// <summary>
      /// Does not build rows itself: clears planned rows, marks the schedule changed, which blocks
      /// tooltips until LoadPlanned clears the mark, and arms the timer. Read-only schedules are
      /// never recalculated.
      /// </summary>
      private void OnPeriodicalScheduleChanged()
      {
         if (IsPeriodical == false || IsReadOnly)
         {
            return;
         }

         // All three periodical parts must be valid; any invalid one clears the planned section
         // and cancels a pending load.
         isScheduleValid = isStartValid && isRepeatValid && isDisableValid;
         RemovePlanned();
         IsScheduleChanged = isScheduleValid;

         NearestStartsViewModel.Hide();
         if (IsScheduleChanged)
         {
            HasPlannedStarts = true;
            if (IsLoadPlannedEnabled)
            {
               // LoadPlanned then runs from the timer's Elapsed handler after the 3000 ms
               // interval.
               timer.Restart();
            }
         }
         else
         {
            HasPlannedStarts = false;
            timer.Stop();
         }

         // Sent whether or not the schedule is valid.
         messenger.Send(new TimelineChangedMessage(true));
      }

      private void OnAnnouncementChanged(AnnouncementChangedMessage message)
      {
         isAnnouncementValid = message.IsValid;
         announcePeriod = message.AnnouncePeriod;
         registrationPeriod = message.RegistrationPeriod;
         UpdateTooltips();
      }

      /// <summary>
      /// Skipped while the announcement or schedule is invalid, or while a periodical change waits
      /// for reload, since rows would be stale.
      /// </summary>
      private void UpdateTooltips()
      {
         if (isAnnouncementValid == false || isScheduleValid == false || IsScheduleChanged)
         {
            return;
         }

         foreach (var row in ActiveAndPlannedRows)
         {
            // Now in the selected zone as an unspecified DateTime, so it compares with
            // row.StartDate. Example: start at 10 Jun 12:00, announce period 7 days, registration
            // period 1 day, now 1 Jun 12:00: announcement 3 Jun 12:00 (in 2d 0h), registration 9
            // Jun 12:00 (in 8d 0h).
            var currentDate = SystemClock.Instance.GetCurrentInstant().InZone(timeZone).ToDateTimeUnspecified();
            var announceDate = row.StartDate - announcePeriod;
            var registrationDate = row.StartDate - registrationPeriod;
            IValueConverter dateConverter = new DateToStringConverter();
            if (row.IsSkipped)
            {
               row.Tooltip = "Skipped";
            }
            else if (announceDate < currentDate && registrationDate < currentDate)
            {
               row.Tooltip = "Registration starts right after enable schedule";
            }
            else if (announceDate < currentDate)
            {
               row.Tooltip = FormattableString.Invariant(
                  $"Announcement starts right after enable schedule\nRegistration opens on {dateConverter.Convert(registrationDate, null, null, null)} (in {registrationDate - currentDate:d\\d\\ h\\h})");
            }
            else
            {
               row.Tooltip = FormattableString.Invariant(
                  $"Announcement starts on {dateConverter.Convert(announceDate, null, null, null)} (in {announceDate - currentDate:d\\d\\ h\\h})\nRegistration opens on {dateConverter.Convert(registrationDate, null, null, null)} (in {registrationDate - currentDate:d\\d\\ h\\h})");
            }
         }
      }

      /// <summary>
      /// Bound command that forces planned starts to be calculated even where automatic loading was
      /// disabled, and keeps loading enabled for later edits.
      /// </summary>
      private void CalculateFutureStarts()
      {
         IsActiveAndPlannedVisible = true;
         IsLoadPlannedEnabled = true;
         LoadPlanned();
      }

      private void LoadPlanned()
      {
         messenger.Send(new ScheduleSaveRequestMessage());
      }


      /// <summary>
      /// One repository call returns both groups, split by status. Finished means Completed,
      /// CanceledAfter or CanceledBeforeStart; active means any other status except Created and
      /// Unknown, which are dropped. On a failed load nothing changes.
      /// </summary>
      private async Task LoadFinishedAndActive(BLBaseGUID settingId)
      {
         var callResult = await repository.GetActiveAndCompletedTournaments(settingId, maxShownStartsCount);
         if (callResult.IsLoaded == false)
         {
            return;
         }

         HasMoreFinished = callResult.Value.HasMoreCompleted;

         var items = callResult.Value.Items;

         TournamentStatus[] finishedStatuses =
         {
            TournamentStatus.Completed,
            TournamentStatus.CanceledAfter,
            TournamentStatus.CanceledBeforeStart,
         };
         var finishedStarts = items
            .Where(item => finishedStatuses.Contains(item.Status))
            .Select(CreateRow)
            .ToList();
         HasFinishedStarts = finishedStarts.Count > 0;
         // Finished rows are replaced, but active rows are appended to ActiveAndPlannedRows
         // without clearing it.
         FinishedRows.Clear();
         foreach (var row in finishedStarts)
         {
            FinishedRows.Add(row);
         }

         var notActiveStatuses = finishedStatuses.Concat(new[] { TournamentStatus.Created, TournamentStatus.Unknown })
            .ToArray();
         var activeStarts = items
            .Where(item => notActiveStatuses.Contains(item.Status) == false)
            .Select(CreateRow)
            .ToList();
         HasActiveStarts = activeStarts.Count > 0;
         foreach (var row in activeStarts)
         {
            ActiveAndPlannedRows.Add(row);
            // A planned row at this active start's planned instant is removed so one start is not
            // shown twice.
            RemovePlannedRowWithSamePlannedDate(row.PlannedInstant);
         }
      }

      private void RemovePlannedRowWithSamePlannedDate(Instant plannedInstant)
      {
         // SingleOrDefault throws if more than one planned row has the same instant.
         var row = ActiveAndPlannedRows.SingleOrDefault(row => row.IsPlanned && row.StartInstant == plannedInstant);
         if (row is not null)
         {
            ActiveAndPlannedRows.Remove(row);
         }
      }

      private TimeLineRowViewModel CreateRow(TournamentTimelineItem item)
      {
         // The start time is shown in the current timeZone, so a TimeZoneChangeMessage must have
         // arrived before rows are built.
         return new TimeLineRowViewModel(item.PlannedInstant, item.StartInstant.InZone(timeZone), item.Id, item.Status,
            bean);
      }

      /// <summary>
      /// Entry for the saved schedule. A once schedule uses its own TimeZone, not the view model's,
      /// and needs no repository call. A periodical one is fetched, and only its first returned
      /// timeline is used.
      /// </summary>
      public async void LoadPlanned(BLBaseSchedule schedule)
      {
         if (IsOnce)
         {
            var onceSchedule = (BLOnceSchedule)schedule;
            var events = onceSchedule.StartDates.Select(date =>
               new TimelineEvent(date.InZoneLeniently(onceSchedule.TimeZone).ToInstant(), false));
            AddPlanned(events);
            UpdateTooltips();
            return;
         }
         try
         {
            var periodicalSchedule = (BLBasePeriodicalSchedule)schedule;
            var reply = await GetPlanned(periodicalSchedule);
            // Cleared even when the load fails, so tooltips are no longer blocked.
            IsScheduleChanged = false;
            if (reply.IsLoaded == false)
            {
               HasPlannedStarts = false;
               return;
            }

            var timeline = reply.Objects.First();
            AddPlanned(timeline.Events);
            UpdateTooltips();

            NearestStartsViewModel.SetScheduleTimeline(timeline);
         }
         catch (Exception ex)
         {
            MessageHelper.ProcessError(ex);
         }
      }

      private Task<DictionaryServiceResult<BLScheduleTimeline>> GetPlanned(BLBasePeriodicalSchedule schedule)
      {
         // On the first load of an Opened setting that has a ScheduleStartedDate, events are
         // counted from that date; otherwise from now.
         var now = tournamentSetting.Status ==
                   TourneySettingStatus.Opened &&
                   plannedLoadedInFirstTime &&
                   tournamentSetting.ScheduleStartedDate.HasValue
            ? tournamentSetting.ScheduleStartedDate.Value
            : SystemClock.Instance.GetCurrentInstant();
         // Asks for enough events to cover existing starts plus a full page. Example: 3 active
         // rows request 23 events, so after removing those 3 up to 20 planned remain.
         return repository.Get(now.ToDateTimeUtc(), schedule, registrationPeriod,
            ActiveAndPlannedRows.Count(row => row.IsPlanned == false) +
            maxShownStartsCount);
      }

      /// <summary>
      /// Keeps only future events whose instant matches no existing active, planned or finished
      /// start, then takes at most 20.
      /// </summary>
      private void AddPlanned(IEnumerable<TimelineEvent> events)
      {
         var now = SystemClock.Instance.GetCurrentInstant();
         // After the first load, starts canceled before start no longer block a planned event at
         // the same instant.
         var existedStarts = ActiveAndPlannedRows.Select(row => row.PlannedInstant)
            .Concat(FinishedRows
               .Where(row => plannedLoadedInFirstTime ||
                             row.Status != TournamentStatus.CanceledBeforeStart)
               .Select(row => row.PlannedInstant))
            .ToList();
         // Cleared here, after GetPlanned in the same load has already read it as true.
         plannedLoadedInFirstTime = false;
         var plannedRows = events
            .Where(@event => @event.Time > now)
            .Where(@event => existedStarts.Contains(@event.Time) == false)
            .Take(maxShownStartsCount)
            .Select(@event => new TimeLineRowViewModel(@event.Time.InZone(timeZone), @event.Skipped)).ToList();
         HasPlannedStarts = plannedRows.Count > 0;
         foreach (var row in plannedRows)
         {
            ActiveAndPlannedRows.Add(row);
         }

         // For periodical schedules the local times of all active and planned rows are broadcast.
         if (IsPeriodical)
         {
            var planned = ActiveAndPlannedRows.Select(row => row.StartInstant.InZone(timeZone).LocalDateTime).ToList();
            messenger.Send(new TimelineChangedMessage(planned));
         }

         IsActiveAndPlannedExpanded = true;
      }

      private void RemovePlanned()
      {
         // ToList takes a snapshot, because removing from the ObservableCollection while
         // enumerating it would throw.
         foreach (var row in ActiveAndPlannedRows.Where(row => row.IsPlanned).ToList())
         {
            ActiveAndPlannedRows.Remove(row);
         }
      }
   }
}
