/*
 * Holds the enabled flag from the base section plus a list of tag rows. It exposes the rows
 * read-only, replaces them in place, and maps them to desktop tag appearances.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesInListHighlighting
{
	public class BLGameClientGamesInListHighlighting : BLGameClientAppearanceSection
	{
		private readonly List<ClientsTagAppearanceRow> tags;

		public BLGameClientGamesInListHighlighting()
		{
			tags = new List<ClientsTagAppearanceRow>();
		}


		public BLGameClientGamesInListHighlighting(bool enabled, List<ClientsTagAppearanceRow> tags) : base(enabled)
		{
			// Keeps the caller's list itself, not a copy, so later changes to it show here.
			this.tags = tags;
		}

		public IReadOnlyList<ClientsTagAppearanceRow> Tags => tags.AsReadOnly();

		public void SetTags(IReadOnlyList<ClientsTagAppearanceRow> tags)
		{
			this.tags.Clear();
			this.tags.AddRange(tags);
		}


		/// <summary>
		/// Builds a new list on each call, with one desktop appearance per row in row order.
		/// </summary>
		public List<BLTagAppearanceWithIcon> GetDesktopTags()
		{
			return tags.Select(tag => tag.GetDesktopTagAppearance()).ToList();
		}
	}
}
