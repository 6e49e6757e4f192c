/*
 * Maps tournament status tag appearances between BLTagAppearance, which stores the colour as a
 * string, and TagAppearanceViewModel, which holds it as a colour value, using the inherited
 * ToColor and ToHtml helpers. Only type, tag, one colour and weight are carried. Unlike the
 * games-list presenter, there is no mobile, background or icon data.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.TournamentStatusColoring
{
    /// <summary>
    /// Presenter for the tournament statuses' colours and weights.
    /// </summary>
    internal class TournamentStatusColoringTagsPresenter : GameClientsTagsPresenter<TagAppearanceViewModel, BLTagAppearance>
    {
        public TournamentStatusColoringTagsPresenter(IGamesClientsTagsMenu menu, IReadOnlyDictionary<TagType, IReadOnlyList<string>> predefinedTags)
            : base(menu, predefinedTags)
        {
        }

        protected override TagAppearanceViewModel Convert(BLTagAppearance tagAppearance)
        {
            return new TagAppearanceViewModel { Type = tagAppearance.Type, Tag = tagAppearance.Tag, Color = ToColor(tagAppearance.Color), Weight = tagAppearance.Weight };
        }

        protected override BLTagAppearance ConvertBack(TagAppearanceViewModel viewModel)
        {
            // Type goes through the constructor and the other fields are set afterwards; any field
            // not named here is not carried back.
            return new BLTagAppearance(viewModel.Type) { Tag = viewModel.Tag, Color = ToHtml(viewModel.Color), Weight = viewModel.Weight };
        }

        protected override TagAppearanceViewModel CreateTag(TagType type, string tag)
        {
            // A new status tag starts with no colour or weight.
            return new TagAppearanceViewModel { Type = type, Tag = tag };
        }
    }
}
