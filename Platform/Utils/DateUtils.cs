using System;

namespace Com.Torsatra.ServiceManager.Utils
{
    public static class DateUtils
    {
        /// <summary>
        /// The last moment of the day of the date.
        /// </summary>
        public static DateTime ExtendsToEndDate(DateTime date)
        {
            return date.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// The start of the hour of the date (14:37 becomes 14:00).
        /// </summary>
        public static DateTime TruncateToHours(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0, date.Kind);
        }
    }
}
