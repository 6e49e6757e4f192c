/*
 * Declares the kinds of tag, the contract shared by tag appearances (a type and a tag text) and
 * the row holding one windfall tile tag's desktop and mobile images.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags
{
    public enum TagType
    {
        CustomTag,
        TableAttribute,
        TournamentAttribute,
        Status
    }

    public interface ITagAppearance
    {
        TagType Type { get; }

        string Tag { get; }
    }

    /// <summary>
    /// The desktop and mobile images of one windfall tile tag.
    /// </summary>
    public class TileImagesRow
    {
        public TileImagesRow()
        {
        }

        /// <summary>
        /// Type keeps its default, CustomTag, the first member.
        /// </summary>
        public TileImagesRow(string tag)
        {
            Tag = tag;
        }

        public TagType Type { get; set; }

        public string Tag { get; set; }

        /// <summary>
        /// Raw image bytes, null until an image is set.
        /// </summary>
        public byte[] DesktopIconData { get; set; }

        public byte[] MobileIconData { get; set; }
    }
}
