/*
 * Backs the window that creates, edits or views one avatars pack. One of three factories sets the
 * id, the system flag and read-only mode. Load then fills the fields from the repository, and the
 * window binds to the properties and adds or removes avatars. Save runs through
 * AsyncSaveViewModel: it builds an AvatarsPack and sends it to the system or the standard setter.
 * Dates are held as DateTime values with no zone and are read as local times of TimeZoneId only
 * when the pack is built. Load must finish before Save; otherwise an edit would be saved with the
 * constructor defaults instead of the stored pack.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Schedule;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.View
{
    /// <summary>
    /// A pack's name, schedule (local times of its time zone) and avatars; a system pack is saved as
    /// one, a pack opened to view is not saved.
    /// </summary>
    public class AvatarsPackViewModel : AsyncSaveViewModel, IAsyncLoadViewModel
    {
        /// <summary>
        /// Null for a new pack; Load then skips loading, and Save sends null as the pack id.
        /// </summary>
        private readonly BLBaseGUID id;
        private readonly bool isSystem;
        private readonly IAvatarsPackRepository repository;
        /// <summary>
        /// Not shown in the window; Load keeps it so that Save sends the status back unchanged. It
        /// stays at its default for a new pack.
        /// </summary>
        private AvatarsPackStatus status;
        private string name;
        private DateTime publishDate;
        private DateTime? archiveDate;
        private string timeZoneId;
        /// <summary>
        /// Starts empty so a new pack can take avatars at once; Load replaces the whole collection.
        /// </summary>
        private ObservableCollection<AvatarContent> avatars = new ObservableCollection<AvatarContent>();
        private AvatarContent selectedAvatar;

        private AvatarsPackViewModel(BLBaseGUID id, bool isSystem, bool isReadOnly, IAvatarsPackRepository repository)
        {
            this.id = id;
            this.isSystem = isSystem;
            this.repository = repository;
            IsReadOnly = isReadOnly;

            // A new pack starts in the machine's time zone, with the current local time there as
            // its publish date; e.g. on a machine set to Europe/Berlin at 12:00 UTC in winter,
            // PublishDate starts at 13:00 and TimeZoneId is Europe/Berlin.
            var zone = DateTimeZoneProviders.Tzdb.GetSystemDefault();

            timeZoneId = zone.Id;
            publishDate = SystemClock.Instance.GetCurrentInstant().InZone(zone).LocalDateTime.ToDateTimeUnspecified();
            // The command can run only in an editable window with an avatar selected; the
            // SelectedAvatar setter makes it check this again.
            RemoveAvatarCommand = new DelegateCommand(() => Avatars.Remove(SelectedAvatar), () => !IsReadOnly && SelectedAvatar != null);
        }

        /// <summary>
        /// A new pack has no id and is saved through the standard setter.
        /// </summary>
        public static AvatarsPackViewModel CreatePack(IAvatarsPackRepository repository, SessionContext context)
        {
            return new AvatarsPackViewModel(null, false, false, repository);
        }

        /// <summary>
        /// Editing keeps the id, and the caller's isSystem flag picks SetSystem or SetStandard when
        /// saving.
        /// </summary>
        public static AvatarsPackViewModel EditPack(BLBaseGUID id, bool isSystem, IAvatarsPackRepository repository, SessionContext context)
        {
            return new AvatarsPackViewModel(id, isSystem, false, repository);
        }

        /// <summary>
        /// Read-only mode disables the remove command, makes IsEditable false and makes Save return
        /// without sending.
        /// </summary>
        public static AvatarsPackViewModel ViewPack(BLBaseGUID id, bool isSystem, IAvatarsPackRepository repository, SessionContext context)
        {
            return new AvatarsPackViewModel(id, isSystem, true, repository);
        }

        /// <summary>
        /// The inverse of IsReadOnly, for bindings that need a positive flag.
        /// </summary>
        public bool IsEditable => !IsReadOnly;

        public string Name
        {
            get => name;
            set => SetPropertyValue(ref name, value);
        }

        public DateTime PublishDate
        {
            get => publishDate;
            set => SetPropertyValue(ref publishDate, value);
        }

        public DateTime? ArchiveDate
        {
            get => archiveDate;
            set => SetPropertyValue(ref archiveDate, value);
        }

        /// <summary>
        /// Every tz database id NodaTime knows, for the zone picker; Save looks TimeZoneId up in
        /// Tzdb, which throws for an id it doesn't know.
        /// </summary>
        public IReadOnlyList<string> TimeZoneIds => DateTimeZoneProviders.Tzdb.Ids;

        public string TimeZoneId
        {
            get => timeZoneId;
            set => SetPropertyValue(ref timeZoneId, value);
        }

        public ObservableCollection<AvatarContent> Avatars
        {
            get => avatars;
            private set => SetPropertyValue(ref avatars, value);
        }

        public AvatarContent SelectedAvatar
        {
            get => selectedAvatar;
            set
            {
                // The value is stored first, so the command sees the new selection when it checks
                // whether it can run.
                SetPropertyValue(ref selectedAvatar, value);
                RemoveAvatarCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand RemoveAvatarCommand { get; }

        /// <summary>
        /// New avatars from image files, named after the file.
        /// </summary>
        public void AddAvatars(IEnumerable<string> paths)
        {
            // Each file is read whole; a missing or unreadable path throws, and the avatars added
            // before it stay in the list.
            foreach (var path in paths)
            {
                var fileName = Path.GetFileName(path);

                // The file name without its folder serves as both the avatar's name and the stored
                // item's name.
                Avatars.Add(new AvatarContent(fileName, new FileStorageItem(fileName, File.ReadAllBytes(path))));
            }
        }

        public async Task Load()
        {
            // A new pack has nothing to load and keeps its constructor defaults.
            if (id == null)
            {
                return;
            }

            // The loading flag goes off as soon as Get returns, before the result is checked.
            IsLoading = true;
            var result = await repository.Get(id);
            IsLoading = false;

            // After a failed load every field keeps the default the constructor set.
            if (!result.IsLoaded)
            {
                return;
            }

            var pack = result.Value;

            // The status field is set directly because it has no property.
            status = pack.Status;
            Name = pack.Name;
            PublishDate = pack.Schedule.PublishDate.ToDateTimeUnspecified();
            ArchiveDate = pack.Schedule.ArchiveDate?.ToDateTimeUnspecified();
            // A pack with no stored zone keeps the zone chosen in the constructor.
            TimeZoneId = pack.Schedule.TimeZone?.Id ?? TimeZoneId;
            // The private setter swaps in a new collection and raises the change for Avatars.
            Avatars = new ObservableCollection<AvatarContent>(pack.Avatars);
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (propertyName == nameof(Name) && string.IsNullOrWhiteSpace(Name))
            {
                yield return new ValidationError("Enter the pack name.");
            }

            // A null ArchiveDate makes the lifted comparison false, so a pack with no archive date
            // passes. Equal times fail; e.g. publish 10:00 with archive 10:00 gives the error,
            // because equal is not after.
            if (propertyName == nameof(ArchiveDate) && ArchiveDate <= PublishDate)
            {
                yield return new ValidationError("The archive date must be after the publish date.");
            }
        }

        protected override async Task Save()
        {
            // A viewed pack is never sent, and OnSave is not called.
            if (IsReadOnly)
            {
                return;
            }

            // LocalDateTime.FromDateTime ignores the DateTime's Kind, so the picked wall-clock
            // time is kept as it is.
            var localArchiveDate = ArchiveDate.HasValue ? LocalDateTime.FromDateTime(ArchiveDate.Value) : (LocalDateTime?)null;
            // The zone is resolved from its id here; Tzdb throws DateTimeZoneNotFoundException for
            // an unknown id.
            var pack = new AvatarsPack(id, status, Name, new Schedule(LocalDateTime.FromDateTime(PublishDate), localArchiveDate, DateTimeZoneProviders.Tzdb[TimeZoneId]));

            // ToList copies the collection, so avatars changed in the window after this point
            // don't alter the list being sent.
            pack.SetAvatars(Avatars.ToList());
            // The result of whichever setter isSystem picks goes to OnSave.
            OnSave(await (isSystem ? repository.SetSystem(pack) : repository.SetStandard(pack)));
        }
    }
}
