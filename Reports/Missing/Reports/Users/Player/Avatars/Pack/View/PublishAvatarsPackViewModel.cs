/*
 * Backs the window that publishes one or more avatars packs. The constructor takes the starting
 * archive settings from the first pack, and the window edits the archive flag, the local time and
 * the zone. Validation checks the archive time against the injected clock. Save sends every pack's
 * id with those settings in one Publish call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.View
{
    /// <summary>
    /// Publishes the packs now, archiving them at a local time of a time zone if asked; the first
    /// pack's schedule gives the starting values. The archive time must be in the future.
    /// </summary>
    public class PublishAvatarsPackViewModel : AsyncSaveViewModel
    {
        private readonly IReadOnlyList<AvatarsPack> packs;
        private readonly IClock clock;
        private readonly IAvatarsPackRepository repository;
        private bool isArchive;
        private DateTime archiveDate;
        private string timeZoneId;

        public PublishAvatarsPackViewModel(IReadOnlyList<AvatarsPack> packs, IClock clock, IAvatarsPackRepository repository)
        {
            this.packs = packs;
            this.clock = clock;
            this.repository = repository;

            // First() throws InvalidOperationException for an empty list, so at least one pack
            // must be passed.
            var schedule = packs.First().Schedule;
            var zone = schedule.TimeZone ?? DateTimeZoneProviders.Tzdb.GetSystemDefault();

            isArchive = schedule.ArchiveDate.HasValue;
            // With no stored archive date the default is one day after the current local time in
            // the zone; e.g. 15:30 now gives 15:30 tomorrow.
            archiveDate = (schedule.ArchiveDate ?? clock.GetCurrentInstant().InZone(zone).LocalDateTime.PlusDays(1)).ToDateTimeUnspecified();
            timeZoneId = zone.Id;
        }

        public IReadOnlyList<string> PackNames => packs.Select(pack => pack.Name).ToList();

        public bool IsArchive
        {
            get => isArchive;
            set => SetPropertyValue(ref isArchive, value);
        }

        public DateTime ArchiveDate
        {
            get => archiveDate;
            set => SetPropertyValue(ref archiveDate, value);
        }

        public IReadOnlyList<string> TimeZoneIds => DateTimeZoneProviders.Tzdb.Ids;

        public string TimeZoneId
        {
            get => timeZoneId;
            set => SetPropertyValue(ref timeZoneId, value);
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // The check runs only while archiving is on. The local time is resolved leniently in
            // the chosen zone, so a time that falls in a spring-forward gap moves forward instead
            // of throwing. A time equal to now fails, as does any earlier time.
            if (propertyName == nameof(ArchiveDate) && IsArchive
                && LocalDateTime.FromDateTime(ArchiveDate).InZoneLeniently(DateTimeZoneProviders.Tzdb[TimeZoneId]).ToInstant() <= clock.GetCurrentInstant())
            {
                yield return new ValidationError("The archive date must be in the future.");
            }
        }

        protected override async Task Save()
        {
            // The archive time and zone are sent even when IsArchive is false; the Kind of
            // ArchiveDate is ignored, and Tzdb throws for an unknown zone id.
            var args = new PublishAvatarPacksArgs(packs.Select(pack => pack.Id).ToArray(), IsArchive, LocalDateTime.FromDateTime(ArchiveDate), DateTimeZoneProviders.Tzdb[TimeZoneId]);

            OnSave(await repository.Publish(args));
        }
    }
}
