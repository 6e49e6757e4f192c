/*
 * Holds the windfall tile images section of a client's appearance: the inherited enabled flag and
 * a list of tile image rows.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.HighlightWindfallTiles
{
    public class BLGameClientWindfallTilesHighlighting : BLGameClientAppearanceSection
    {
        /// <summary>
        /// Starts with an empty list, so a default-built section never has null Tags.
        /// </summary>
        public BLGameClientWindfallTilesHighlighting()
        {
            Tags = new List<TileImagesRow>();
        }

        /// <summary>
        /// Stores the caller's list itself, so a null list leaves Tags null.
        /// </summary>
        public BLGameClientWindfallTilesHighlighting(bool enabled, List<TileImagesRow> tags) : base(enabled)
        {
            Tags = tags;
        }

        public List<TileImagesRow> Tags { get; }
    }
}
