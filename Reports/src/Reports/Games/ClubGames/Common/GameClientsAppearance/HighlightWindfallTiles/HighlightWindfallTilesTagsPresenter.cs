/*
 * Maps between stored tile image rows and the view models edited in the game clients tags menu for
 * windfall tile highlighting. These three overrides supply the conversions the generic base
 * presenter works with, while the menu and predefined tags go to the base.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View;

namespace
  Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
    .HighlightWindfallTiles {

    internal class HighlightWindfallTilesTagsPresenter :
      GameClientsTagsPresenter<WindfallTileAppearanceViewModel, TileImagesRow> {
      /// <summary>
      /// Passes the menu and the predefined tags for each tag type straight to the base presenter;
      /// this class keeps no state of its own.
      /// </summary>
      public HighlightWindfallTilesTagsPresenter(IGamesClientsTagsMenu menu,
        IReadOnlyDictionary<TagType, IReadOnlyList<string>> predefinedTags) : base(menu, predefinedTags) { }

      /// <summary>
      /// Copies all four fields one to one, so a row converted here and back through ConvertBack
      /// gives the same values.
      /// </summary>
      protected override WindfallTileAppearanceViewModel Convert(TileImagesRow tagAppearance) {
        return new WindfallTileAppearanceViewModel {
          Type = tagAppearance.Type,
          Tag = tagAppearance.Tag,
          DesktopIconData = tagAppearance.DesktopIconData,
          MobileIconData = tagAppearance.MobileIconData
        };
      }

      /// <summary>
      /// Type is copied back along with the tag and icon data.
      /// </summary>
      protected override TileImagesRow ConvertBack(WindfallTileAppearanceViewModel viewModel) {
        return new TileImagesRow {
          Type = viewModel.Type,
          Tag = viewModel.Tag,
          DesktopIconData = viewModel.DesktopIconData,
          MobileIconData = viewModel.MobileIconData
        };
      }

      /// <summary>
      /// A new tag starts as a view model holding the given type and tag.
      /// </summary>
      protected override WindfallTileAppearanceViewModel CreateTag(TagType type, string tag) {
        // Both icon data fields stay at their defaults, so a newly created tag has no desktop or
        // mobile icon until one is set.
        return new WindfallTileAppearanceViewModel {
          Type = type,
          Tag = tag
        };
      }
    }
}
