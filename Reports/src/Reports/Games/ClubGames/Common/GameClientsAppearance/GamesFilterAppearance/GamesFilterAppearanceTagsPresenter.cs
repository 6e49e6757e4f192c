/*
 * Converts between business-level tags with icons and their view models for the games filter
 * appearance, and fills the tag set from a games-in-list highlighting section. Each conversion
 * carries Type, Tag and IconData across unchanged.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesInListHighlighting;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesFilterAppearance
{
	internal class GamesFilterAppearanceTagsPresenter : GameClientsTagsPresenter<TagAppearanceWithIconViewModel,
		BLTagAppearanceWithIcon>
	{
		private readonly IAppearanceControl gamesListControl;

		public GamesFilterAppearanceTagsPresenter(IGamesClientsTagsMenu menu, IAppearanceControl gamesListControl,
			IReadOnlyDictionary<TagType, IReadOnlyList<string>> predefinedTags) : base(menu, predefinedTags)
		{
			this.gamesListControl = gamesListControl;
		}


		protected override TagAppearanceWithIconViewModel Convert(BLTagAppearanceWithIcon tagAppearance)
		{
			return new TagAppearanceWithIconViewModel
			{
				Type = tagAppearance.Type, Tag = tagAppearance.Tag, IconData = tagAppearance.IconData
			};
		}

		protected override BLTagAppearanceWithIcon ConvertBack(TagAppearanceWithIconViewModel viewModel)
		{
			return new BLTagAppearanceWithIcon(viewModel.Type)
			{
				Tag = viewModel.Tag, IconData = viewModel.IconData
			};
		}

		/// <summary>
		/// A tag created from a type and text alone has no IconData; it keeps the view model's
		/// default.
		/// </summary>
		protected override TagAppearanceWithIconViewModel CreateTag(TagType type, string tag)
		{
			return new TagAppearanceWithIconViewModel
			{
				Type = type, Tag = tag
			};
		}


		/// <summary>
		/// Saves the games list control first, then copies desktop tags: from gamesListSettings
		/// when Enabled is true, otherwise from defaultGamesListSettings. For example, a disabled
		/// section yields the default section's tags.
		/// </summary>
		public void CopyFromGamesInListHighlighting(BLGameClientGamesInListHighlighting gamesListSettings,
			BLGameClientGamesInListHighlighting defaultGamesListSettings)
		{
			gamesListControl.Save();

			CopyTags(gamesListSettings.Enabled ? gamesListSettings.GetDesktopTags() : defaultGamesListSettings.GetDesktopTags());
		}
	}
}
