using System;

namespace Com.Torsatra.ServiceManager.Helpers
{
    /// <summary>
    /// Converts between UTC and the operator's local time: the machine's time zone until an
    /// offset is set.
    /// </summary>
    public class TimeZoneManager
    {
        private TimeSpan? offset;

        private TimeZoneManager()
        {
        }

        public static TimeZoneManager Instance { get; } = new TimeZoneManager();

        public event EventHandler OnTimeOffsetChanged;

        /// <summary>
        /// Like "UTC+03:00", for the current moment.
        /// </summary>
        public string OffsetString
        {
            get
            {
                var current = GetOffset(DateTime.UtcNow);

                return "UTC" + (current < TimeSpan.Zero ? "-" : "+") + current.ToString(@"hh\:mm");
            }
        }

        public void SetOffset(TimeSpan offset)
        {
            this.offset = offset;
            OnTimeOffsetChanged?.Invoke(this, EventArgs.Empty);
        }

        public DateTime GetUtcNow()
        {
            return DateTime.UtcNow;
        }

        public DateTime GetUtcToday()
        {
            return DateTime.UtcNow.Date;
        }

        public DateTime GetLocalNow()
        {
            return GetLocal(DateTime.UtcNow);
        }

        public DateTime GetLocalToday()
        {
            return GetLocalNow().Date;
        }

        public DateTime GetLocal(DateTime utc)
        {
            return DateTime.SpecifyKind(utc + GetOffset(utc), DateTimeKind.Unspecified);
        }

        public DateTime GetUtc(DateTime local)
        {
            return DateTime.SpecifyKind(local - (offset ?? TimeZoneInfo.Local.GetUtcOffset(DateTime.SpecifyKind(local, DateTimeKind.Local))), DateTimeKind.Utc);
        }

        private TimeSpan GetOffset(DateTime utc)
        {
            return offset ?? TimeZoneInfo.Local.GetUtcOffset(DateTime.SpecifyKind(utc, DateTimeKind.Utc));
        }
    }
}
