/*
 * Maps each games-list tag row between its stored form, ClientsTagAppearanceRow with colours as
 * strings, and the editable ClientsTagAppearanceRowViewModel with colours as colour values, for
 * both desktop and mobile. The three overrides supply the per-row work of the generic
 * GameClientsTagsPresenter: Convert reads a stored row, ConvertBack rebuilds one from the view
 * model, and CreateTag starts a new one. The four colours of each row pass through the inherited
 * ToColor and ToHtml helpers. The other fields are copied unchanged.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesInListHighlighting
{
    /// <summary>
    /// Presenter for the highlighted tags of the games list, each with its desktop and mobile
    /// formatting.
    /// </summary>
    internal class GamesInListHighlightingTagsPresenter : GameClientsTagsPresenter<ClientsTagAppearanceRowViewModel, ClientsTagAppearanceRow>
    {
        public GamesInListHighlightingTagsPresenter(IGamesClientsTagsMenu menu, IReadOnlyDictionary<TagType, IReadOnlyList<string>> predefinedTags)
            : base(menu, predefinedTags)
        {
        }

        /// <summary>
        /// Type, tag, weights and icon bytes are copied as they are; only the four colour strings
        /// go through ToColor. ConvertBack must reverse exactly this set of fields, so a field
        /// added here must be added there too or it is lost on the way back.
        /// </summary>
        protected override ClientsTagAppearanceRowViewModel Convert(ClientsTagAppearanceRow tagAppearance)
        {
            return new ClientsTagAppearanceRowViewModel
            {
                Type = tagAppearance.Type,
                Tag = tagAppearance.Tag,
                DesktopColor = ToColor(tagAppearance.DesktopColor),
                DesktopWeight = tagAppearance.DesktopWeight,
                DesktopBackgroundColor = ToColor(tagAppearance.DesktopBackgroundColor),
                DesktopIconData = tagAppearance.DesktopIconData,
                MobileColor = ToColor(tagAppearance.MobileColor),
                MobileWeight = tagAppearance.MobileWeight,
                MobileBackgroundColor = ToColor(tagAppearance.MobileBackgroundColor),
                MobileIconData = tagAppearance.MobileIconData
            };
        }

        protected override ClientsTagAppearanceRow ConvertBack(ClientsTagAppearanceRowViewModel viewModel)
        {
            // Type goes through the constructor and everything else is set afterwards, so a row
            // can only be rebuilt from a view model that has a Type.
            return new ClientsTagAppearanceRow(viewModel.Type)
            {
                Tag = viewModel.Tag,
                DesktopColor = ToHtml(viewModel.DesktopColor),
                DesktopWeight = viewModel.DesktopWeight,
                DesktopBackgroundColor = ToHtml(viewModel.DesktopBackgroundColor),
                DesktopIconData = viewModel.DesktopIconData,
                MobileColor = ToHtml(viewModel.MobileColor),
                MobileWeight = viewModel.MobileWeight,
                MobileBackgroundColor = ToHtml(viewModel.MobileBackgroundColor),
                MobileIconData = viewModel.MobileIconData
            };
        }

        /// <summary>
        /// A new tag gets only its type and text; its colours, weights and icons stay unset until
        /// edited.
        /// </summary>
        protected override ClientsTagAppearanceRowViewModel CreateTag(TagType type, string tag)
        {
            return new ClientsTagAppearanceRowViewModel { Type = type, Tag = tag };
        }
    }
}
