/*
 * Presents an AvatarsPackItem as a GUID list item built from its Id and Name, with two flags read
 * from the pack's status on every access.
 */
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RegistrationSettings.View
{
    public class AvatarPackViewModel : GuidItemViewModel
    {
        public AvatarPackViewModel(AvatarsPackItem pack) : base(pack.Id, pack.Name, false, true)
        {
            Pack = pack;
        }
        
        public AvatarsPackItem Pack { get; }
        /// <summary>
        /// Any status other than Published counts, so a deleted pack has both flags true.
        /// </summary>
        public bool IsNotPublished => Pack.Status != AvatarsPackStatus.Published;     
        public bool IsDeleted => Pack.Status == AvatarsPackStatus.Deleted;
    }
}
