/*
 * View model for a tag appearance that adds one icon to the colour settings inherited from
 * ColorAppearanceViewModel.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View
{
    internal class TagAppearanceWithIconViewModel : ColorAppearanceViewModel
    {
        public byte[] IconData { get; set; }

        public override bool HasIcon() => 
            IconData != null;

        /// <summary>
        /// The base state is copied first, then the icon array is shared by reference. The cast
        /// throws for another view model type.
        /// </summary>
        public override void CopyState(AppearanceViewModel viewModel)
        {
            base.CopyState(viewModel);

            var concreteViewModel = (TagAppearanceWithIconViewModel) viewModel;
            IconData = concreteViewModel.IconData;
        }
    }
}
