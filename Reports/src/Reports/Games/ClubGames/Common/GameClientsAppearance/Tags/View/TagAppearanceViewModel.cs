using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View
{
    /// <summary>
    /// Tag formatting without an icon, so HasIcon is always false.
    /// </summary>
    internal class TagAppearanceViewModel : ColorAppearanceViewModel
    {
        public string Weight { get; set; }

        public override bool HasIcon() => 
            false;

        /// <summary>
        /// Copies Weight and calls the base CopyState, so the base colour state is copied as well.
        /// </summary>
        public override void CopyState(AppearanceViewModel viewModel)
        {
            base.CopyState(viewModel);
            var concreteViewModel = (TagAppearanceViewModel) viewModel;
            Weight = concreteViewModel.Weight;
        }
    }
}
