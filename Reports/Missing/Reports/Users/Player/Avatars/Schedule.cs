using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Schedule
{
    /// <summary>
    /// When something is published and archived: local times of its time zone.
    /// </summary>
    public class Schedule
    {
        public Schedule(LocalDateTime publishDate, LocalDateTime? archiveDate, DateTimeZone timeZone)
        {
            PublishDate = publishDate;
            ArchiveDate = archiveDate;
            TimeZone = timeZone;
        }

        public LocalDateTime PublishDate { get; }

        public LocalDateTime? ArchiveDate { get; }

        public DateTimeZone TimeZone { get; }
    }
}
