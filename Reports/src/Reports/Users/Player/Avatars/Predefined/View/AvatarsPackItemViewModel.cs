/*
 * List item for an avatars pack in the picker, carrying its id and name and whether the pack is
 * not published.
 */
using Com.Torsatra.ServiceManager.Reports.Common.GUI;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined.View
{
    class AvatarsPackItemViewModel : GuidItemViewModel
    {
        /// <summary>
        /// The pack's id and name go to the base item together with two true flags.
        /// </summary>
        public AvatarsPackItemViewModel(AvatarsPackItem pack) : base(pack.Id, pack.Name, true, true)
        {
            var status = pack.Status;
            
            // Both None and Archived count as not published.
            NotPublished = status == AvatarsPackStatus.None || status == AvatarsPackStatus.Archived;
        }

        public bool NotPublished { get; }
    }
}
