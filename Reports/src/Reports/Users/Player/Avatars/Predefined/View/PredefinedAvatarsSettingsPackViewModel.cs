/*
 * View model for one pack row in the predefined avatars settings window. Three public constructors
 * adapt a settings pack entity, a full AvatarsPack or an AvatarsPacksReport, and all of them feed
 * the private constructor. SetStatus derives the status name and the unpublished or deleted flags,
 * and it can be called again later to update a row already on display.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined.View
{
    class PredefinedAvatarsSettingsPackViewModel : BaseViewModel
    {
        private readonly SessionContext context;

        /// <summary>
        /// Keeps every avatar of the settings pack, converting each image's bytes to ImageData.
        /// </summary>
        public PredefinedAvatarsSettingsPackViewModel(PredefinedAvatarsSettingsPack pack, SessionContext context)
            : this(pack.Id, pack.Name, pack.Status, pack.Avatars.Select(avatar => ImageData.Create(avatar.Image.Bytes)), context)
        {
            
        }

        /// <summary>
        /// Only the first five avatars of a full pack are kept for the row preview; a pack of
        /// twelve shows five.
        /// </summary>
        public PredefinedAvatarsSettingsPackViewModel(AvatarsPack pack, SessionContext context)
            : this(pack.Id, pack.Name, pack.Status, pack.Avatars.Take(5).Select(avatar => ImageData.Create(avatar.Image.Bytes)), context)
        {
            
        }

        /// <summary>
        /// The report already holds ImageData, so its avatar list is used without conversion.
        /// </summary>
        public PredefinedAvatarsSettingsPackViewModel(AvatarsPacksReport pack, SessionContext context)
            : this(pack.Guid, pack.AvatarsPackName, pack.Status, pack.Avatars, context)
        {
            
        }

        private PredefinedAvatarsSettingsPackViewModel(BLBaseGUID id, string name, AvatarsPackStatus status, IEnumerable<ImageData> avatars, SessionContext context)
        {
            // context must be assigned before SetStatus runs, because SetStatus reads its
            // constants and dictionaries.
            this.context = context;
            Id = id;
            Name = name;
            SetStatus(status);
            // ToList materializes the sequence once, so the image-conversion lambdas do not run
            // again on each enumeration.
            Avatars = avatars.ToList();
        }

        public BLBaseGUID Id { get; }

        public string Name { get; }

        public string StatusName { get; set; }

        public IReadOnlyList<ImageData> Avatars { get; }

        public bool IsUnpublishedOrArchived { get; set; }

        public bool IsDeleted { get; set; }

        public void SetStatus(AvatarsPackStatus status)
        {
            var converter = new AvatarsPackStatusEnumConverter(context.Constants.AvatarsPackStatusIds);
            
            // The status dictionary is remapped to enum keys, and then the display name for this
            // status is read from it.
            StatusName = converter.ConvertDictionary(context.Dictionaries.GetDictionary("DYID_AVATARS_PACK_STATUS"))[status];
            IsUnpublishedOrArchived = status == AvatarsPackStatus.None || status == AvatarsPackStatus.Archived;
            IsDeleted = status == AvatarsPackStatus.Deleted;

            // These notifications let bound views update when the status changes after
            // construction, such as when a pack is marked deleted during Refresh.
            OnPropertyChanged(nameof(StatusName));
            OnPropertyChanged(nameof(IsUnpublishedOrArchived));
            OnPropertyChanged(nameof(IsDeleted));
        }
    }
}
