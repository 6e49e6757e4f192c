/*
 * View model for one tag row. It keeps separate colour, weight, background colour and icon
 * settings for the desktop client and the mobile client.
 */
using System.Drawing;

using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View
{
    internal class ClientsTagAppearanceRowViewModel : AppearanceViewModel
    {
        public Color DesktopColor { get; set; }
        public string DesktopWeight { get; set; }
        public Color DesktopBackgroundColor { get; set; }
        public byte[] DesktopIconData { get; set; }
        
        public Color MobileColor { get; set; }
        public string MobileWeight { get; set; }
        public Color MobileBackgroundColor { get; set; }
        public byte[] MobileIconData { get; set; }
        
        /// <summary>
        /// Returns true when either client has icon data; a non-null empty array also counts.
        /// </summary>
        public override bool HasIcon() =>
            DesktopIconData != null || MobileIconData != null;

        /// <summary>
        /// The cast throws InvalidCastException for any other AppearanceViewModel subtype. Icon
        /// arrays are shared by reference, not copied.
        /// </summary>
        public override void CopyState(AppearanceViewModel obj)
        {
            var viewModel = (ClientsTagAppearanceRowViewModel) obj;
            
            DesktopColor = viewModel.DesktopColor;
            DesktopWeight = viewModel.DesktopWeight;
            DesktopBackgroundColor = viewModel.DesktopBackgroundColor;
            DesktopIconData = viewModel.DesktopIconData;
            
            MobileColor = viewModel.MobileColor;
            MobileWeight = viewModel.MobileWeight;
            MobileBackgroundColor = viewModel.MobileBackgroundColor;
            MobileIconData = viewModel.MobileIconData;
        }
    }
}
