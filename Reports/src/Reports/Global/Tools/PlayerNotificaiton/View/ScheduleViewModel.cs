/*
 * Holds the editable schedule of a player notification: immediate, once on a chosen date, or daily
 * at a list of times between a start and an end date. Dates are kept in local time while editing.
 * SetSettings converts a stored schedule from UTC into local values, and GetScheduleDates converts
 * the current values back into a new PlayerNotificationSchedule through the shared
 * TimeZoneManager. The daily time rows are child view models that are given the selected schedule
 * type and the daily date range whenever either changes. The constructor subscribes to the
 * manager's offset event, so Dispose must be called to detach it.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Items;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using Com.Torsatra.ServiceManager.Utils;
using NodaTime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.BaseUI;
using System.Windows;
using System.Windows.Input;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    class ScheduleViewModel : BaseValidateViewModel, IDisposable
    {
        private PlayerNotificationScheduleType scheduleType;
        private string offsetString;
        private DateTime dailyStartDate;
        private DateTime dailyEndDate;
        private DateTime scheduleOnDate;
        /// <summary>
        /// Supplies the offset text shown in the schedule type labels and does the local and UTC
        /// conversions in SetSettings and GetScheduleDates.
        /// </summary>
        private readonly TimeZoneManager timeZoneManager;
        /// <summary>
        /// Daily time rows. Only the last row has CanAddItem set, and AddTime and DeleteTime keep
        /// it that way.
        /// </summary>
        private ObservableCollection<DailyDateTimeItemViewModel> dailyDateTimeList;

        public ScheduleViewModel()
        {
            this.DeleteTimeCommand = new DelegateCommand<DailyDateTimeItemViewModel>(this.DeleteTime);
            this.AddTimeCommand = new DelegateCommand(this.AddTime);

            // The offset string is read before CreateScheduleTypeList runs below, because the On
            // date and Daily labels embed it.
            this.timeZoneManager = TimeZoneManager.Instance;
            this.timeZoneManager.OnTimeOffsetChanged += OnTimeOffsetChanged;
            this.OffsetString = this.timeZoneManager.OffsetString;

            var localNow = this.timeZoneManager.GetLocalToday();
            // The first suggested time is the next whole hour: a local now of 14:37 truncates to
            // 14:00 and becomes 15:00.
            var initialScheduleDate = DateUtils.TruncateToHours(this.timeZoneManager.GetLocalNow()).AddHours(1);
            this.ScheduleOnDate = initialScheduleDate;
            // The list must exist before DailyStartDate and DailyEndDate are assigned, because
            // their setters iterate it to push the date range into each row.
            this.DailyDateTimeList = new ObservableCollection<DailyDateTimeItemViewModel>()
            {
                new DailyDateTimeItemViewModel(initialScheduleDate, true)
            };
            this.DailyStartDate = localNow;
            // The daily range starts at local today and ends at the value
            // DateUtils.ExtendsToEndDate derives from the same day.
            this.DailyEndDate = DateUtils.ExtendsToEndDate(localNow);

            this.ScheduleTypeList = this.CreateScheduleTypeList();
            // Defaults to the first entry of the list, which is Immediately.
            this.ScheduleType = this.ScheduleTypeList.First().Key;
        }

        public ICommand DeleteTimeCommand { get; }
        public ICommand AddTimeCommand { get; }

        public ObservableCollection<ItemViewModel<PlayerNotificationScheduleType>> ScheduleTypeList { get; set; }

        public PlayerNotificationScheduleType ScheduleType
        {
            get { return this.scheduleType; }
            set
            {
                // Rows are told the new type only when SetPropertyValue reports a change.
                if(this.SetPropertyValue(ref this.scheduleType, value))
                {
                    this.OnScheduleTypeChanged(value);
                }
            }
        }


        public ObservableCollection<DailyDateTimeItemViewModel> DailyDateTimeList
        {
            get => this.dailyDateTimeList;
            set => this.SetPropertyValue(ref this.dailyDateTimeList, value);
        }

        public DateTime ScheduleOnDate
        {
            get => this.scheduleOnDate;
            set => this.SetPropertyValue(ref this.scheduleOnDate, value);
        }
        public DateTime DailyStartDate
        {
            get => this.dailyStartDate;
            set
            {
                if(this.SetPropertyValue(ref this.dailyStartDate, value))
                {
                    this.OnDateTimeChanged();
                    // DailyEndDate is revalidated because the From/To ordering rule in
                    // ValidateProperty depends on both dates, so an error on the other field can
                    // appear or clear.
                    this.Validate(nameof(this.DailyEndDate));
                }
            }
        }

        public DateTime DailyEndDate
        {
            get => this.dailyEndDate;
            set
            {
                if (this.SetPropertyValue(ref this.dailyEndDate, value))
                {
                    this.OnDateTimeChanged();
                    // The same cross-check from the other side: a new end date can raise or clear
                    // the ordering error shown on DailyStartDate.
                    this.Validate(nameof(this.DailyStartDate));
                }
            }
        }

        public string OffsetString
        {
            get => this.offsetString;
            private set => this.SetPropertyValue(ref this.offsetString, value);
        }

        private void OnScheduleTypeChanged(PlayerNotificationScheduleType value)
        {
            foreach(var dateTime in this.DailyDateTimeList)
            {
                dateTime.UpdateSelectedScheduleType(value);
            }
        }


        private void OnDateTimeChanged()
        {
            foreach (var dateTime in this.DailyDateTimeList)
            {
                // Each row receives the full current range, not just the field that changed.
                dateTime.UpdateDateTime(this.DailyStartDate, this.DailyEndDate);
            }
        }

        /// <summary>
        /// Raised by the shared TimeZoneManager; refreshes the displayed offset text.
        /// </summary>
        private void OnTimeOffsetChanged(object sender, EventArgs e)
        {
            this.OffsetString = TimeZoneManager.Instance.OffsetString;
            this.CreateScheduleTypeList();
        }

        private ObservableCollection<ItemViewModel<PlayerNotificationScheduleType>> CreateScheduleTypeList()
        {
            return new ObservableCollection<ItemViewModel<PlayerNotificationScheduleType>>()
            {
                new ItemViewModel<PlayerNotificationScheduleType>(
                    PlayerNotificationScheduleType.Immediately, "Immediately", canEdit: true, canSelect: true),
                new ItemViewModel<PlayerNotificationScheduleType>(
                    PlayerNotificationScheduleType.OnSpecificDate, "On date (" + this.OffsetString + ")", canEdit: true, canSelect: true),
                new ItemViewModel<PlayerNotificationScheduleType>(
                    PlayerNotificationScheduleType.Daily, "Daily (" + this.OffsetString + ")", canEdit: true, canSelect: true)
            };
            
        }


        /// <summary>
        /// Loads a stored schedule. The type is set first so that rows and validation see it; for
        /// Immediately nothing else is loaded.
        /// </summary>
        public void SetSettings(PlayerNotificationSchedule schedule)
        {
            this.ScheduleType = schedule.Type;

            switch (schedule.Type)
            {
                case PlayerNotificationScheduleType.Daily:
                    // Stored times are UTC times of day. Each is placed on today's UTC date and
                    // converted to local, so with a local offset of +3 hours a stored 11:00 would
                    // appear as 14:00.
                    var dateTimes = schedule.Times
                        .Select(time => {
                            var localTodayDateTime = this.timeZoneManager.GetUtcToday() + time;
                            return this.timeZoneManager.GetLocal(localTodayDateTime);
                        })
                        .ToList();
                    // Only the last converted time gets CanAddItem true, which keeps the add
                    // button on the final row.
                    this.DailyDateTimeList = new ObservableCollection<DailyDateTimeItemViewModel>(
                        dateTimes.Select(date => new DailyDateTimeItemViewModel(date, date == dateTimes.Last()))
                    );
                    // The new rows were built without the schedule type, so it is pushed to them
                    // here; the ScheduleType setter above ran before the list was replaced.
                    this.OnScheduleTypeChanged(this.ScheduleType);
                    // The range is set after the rows exist, so the setters forward it to the new
                    // rows.
                    this.DailyStartDate = this.timeZoneManager.GetLocal(schedule.StartDate);
                    this.DailyEndDate = this.timeZoneManager.GetLocal(schedule.EndDate);
                    break;
                case PlayerNotificationScheduleType.OnSpecificDate:
                    this.ScheduleOnDate = this.timeZoneManager.GetLocal(schedule.StartDate);
                    break;
            }
        }

        /// <summary>
        /// Builds the schedule to save from the current values, converting local dates to UTC.
        /// Fields that the chosen type does not use are left default or null.
        /// </summary>
        public PlayerNotificationSchedule GetScheduleDates()
        {
            switch(this.ScheduleType)
            {
                case PlayerNotificationScheduleType.Daily:
                    // Each row is converted to UTC before its time of day is taken, and Distinct
                    // drops rows that land on the same time; for example, two rows both at 15:00
                    // give one entry.
                    var times = this.DailyDateTimeList
                        .Select(dailyDateTime => this.GetDateTime(dailyDateTime.Date).TimeOfDay)
                        .Distinct()
                        .ToList();
                    return new PlayerNotificationSchedule(this.ScheduleType, this.GetDateTime(this.DailyStartDate), this.GetDateTime(this.DailyEndDate), times);
                case PlayerNotificationScheduleType.OnSpecificDate:
                    return new PlayerNotificationSchedule(this.ScheduleType, this.GetDateTime(this.ScheduleOnDate), default, null);
                default:
                    return new PlayerNotificationSchedule(this.ScheduleType, default, default, null);
            }
        }

        private DateTime GetDateTime(DateTime dateTime)
        {
            return this.timeZoneManager.GetUtc(dateTime);
        }


        /// <summary>
        /// Removing a row hands the add button to whichever row is now last; Last() needs at least
        /// one row to remain.
        /// </summary>
        private void DeleteTime(DailyDateTimeItemViewModel item)
        {
            this.DailyDateTimeList.Remove(item);
            this.DailyDateTimeList.Last().CanAddItem = true;
        }

        private void AddTime()
        {
            this.DailyDateTimeList.Last().CanAddItem = false;
            // A new row starts one hour after the current last one (15:00 gives 16:00) and becomes
            // the only row allowed to add.
            var lastDate = this.DailyDateTimeList.Last().Date + TimeSpan.FromHours(1);
            this.DailyDateTimeList.Add(new DailyDateTimeItemViewModel(lastDate, true));
        }

        /// <summary>
        /// Each rule applies only to the property being validated and only under the schedule type
        /// that uses it, so fields of other schedule types report no errors.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // Compared against local now, because all dates edited here are local.
            var nowDateTime = TimeZoneManager.Instance.GetLocalNow();

            if ((propertyName == nameof(this.DailyStartDate) ||
                propertyName == nameof(this.DailyEndDate))
                && this.DailyStartDate > this.DailyEndDate
                && this.ScheduleType == PlayerNotificationScheduleType.Daily)
            {
                yield return new ValidationError("To value must be greater than From value");
            }

            if (propertyName == nameof(this.DailyEndDate) && this.DailyEndDate < nowDateTime && this.ScheduleType == PlayerNotificationScheduleType.Daily)
            {
                yield return new ValidationError("Must be later than current moment");
            }

            if (propertyName == nameof(this.ScheduleOnDate) && this.ScheduleOnDate < nowDateTime && this.ScheduleType == PlayerNotificationScheduleType.OnSpecificDate)
            {
                yield return new ValidationError("Must be later than current moment");
            }
        }

        /// <summary>
        /// Applies the read-only flag to the view model and to the rows present at the time of the
        /// call.
        /// </summary>
        public void SetReadOnly(bool isReadOnly)
        {
            this.IsReadOnly = isReadOnly;
            foreach (var item in this.DailyDateTimeList)
            {
                item.IsReadOnly = isReadOnly;
            }
        }

        /// <summary>
        /// Detaches from the singleton's event; while subscribed, the singleton keeps a reference
        /// to this view model.
        /// </summary>
        public void Dispose()
        {
            TimeZoneManager.Instance.OnTimeOffsetChanged -= OnTimeOffsetChanged;
        }
    }
}
