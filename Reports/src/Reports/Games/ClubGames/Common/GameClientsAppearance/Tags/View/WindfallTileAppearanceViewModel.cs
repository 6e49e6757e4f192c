/*
 * View model for a tile-image row that holds separate desktop and mobile icon bytes and no colour
 * or weight settings.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View
{
    internal class WindfallTileAppearanceViewModel : AppearanceViewModel
    {
        public byte[] DesktopIconData { get; set; }
        public byte[] MobileIconData { get; set; }

        public override bool HasIcon() => 
            DesktopIconData != null || MobileIconData != null;
        
        /// <summary>
        /// The cast throws for any other view model type. Both arrays are shared by reference, not
        /// cloned.
        /// </summary>
        public override void CopyState(AppearanceViewModel obj)
        {
            var viewModel = (WindfallTileAppearanceViewModel) obj;

            DesktopIconData = viewModel.DesktopIconData;
            MobileIconData = viewModel.MobileIconData;
        }
    }
}
