/*
 * Holds one scheduled date and time entry, checked against a from/to window and against the
 * schedule type chosen elsewhere. The constructor opens the window on the midnight of the given
 * date. UpdateDateTime moves the entry onto a new window and revalidates.
 * UpdateSelectedScheduleType only stores the type, and the type is used the next time Date is
 * validated.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using Com.Torsatra.ServiceManager.Utils;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    public class DailyDateTimeItemViewModel : BaseValidateViewModel
    {
        private PlayerNotificationScheduleType selectedScheduleType;
        private DateTime fromDate;
        private DateTime toDate;
        private bool canAddItem;
        private DateTime date;

        public DailyDateTimeItemViewModel(DateTime date,  bool canAddItem)
        {
            fromDate = date.Date;
            toDate = DateUtils.ExtendsToEndDate(fromDate);
            Date = date;
            CanAddItem = canAddItem;
        }

        public DateTime Date 
        {
            get => date;
            set => SetPropertyValue(ref date, value);
        }
        
        public bool CanAddItem 
        {
            get => canAddItem;
            set => SetPropertyValue(ref canAddItem, value);
        }

        public void UpdateSelectedScheduleType(PlayerNotificationScheduleType scheduleType)
        {
            // This does not trigger validation, so an existing error stays until Date is validated
            // again.
            selectedScheduleType = scheduleType;
        }

        public void UpdateDateTime(DateTime fromDate, DateTime toDate)
        {
            this.fromDate = fromDate;
            this.toDate = toDate;

            // Keeps the time of day and replaces the day. For example, 14:30 on an earlier day
            // becomes 14:30 on the new fromDate's day.
            Date = fromDate.Date + Date.TimeOfDay;
            Validate(nameof(Date));
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // Only the Date schedule type is checked. Every other type and every other property
            // returns no errors.
            if (propertyName == nameof(Date) && selectedScheduleType == PlayerNotificationScheduleType.Date)
            {
                var currentTime = TimeZoneManager.Instance.GetLocalNow();

                // A window of 24 hours or more accepts any Date without further checks.
                var dateRangeIsMoreOnDayTime = (toDate - fromDate).TotalHours >= 24;
                if (dateRangeIsMoreOnDayTime)
                {
                    yield break;
                }

                // Within a shorter window, Date must fall between fromDate and toDate inclusive
                // and must not be earlier than the current local time.
                if (Date >= fromDate && Date >= currentTime && Date <= toDate)
                {
                    yield break;
                }
                
                yield return new ValidationError("The specified schedule time is invalid");
            }
        }
    }
}
