/*
 * Pairs a tag kind and tag text with a client text format, and adds icon bytes in the derived
 * class. The copying constructors take their formatting fields from an existing appearance.
 */
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags
{
    public class BLTagAppearance : BLGameClientTextFormat, ITagAppearance
    {
        /// <summary>
        /// Tag and all formatting fields stay unset until they are assigned.
        /// </summary>
        public BLTagAppearance( TagType type ) => Type = type;

        /// <summary>
        /// Client type, color, weight and background color come from format; a null format throws
        /// before Type is set.
        /// </summary>
        public BLTagAppearance( TagType type, string tag, BLGameClientTextFormat format ) : base( format.ClientType, format.Color, format.Weight, format.BackgroundColor )
        {
            Type = type;
            Tag  = tag;
        }

        public TagType Type { get; }
        public string  Tag  { get; set; }
    }

    public class BLTagAppearanceWithIcon : BLTagAppearance
    {
        public BLTagAppearanceWithIcon( TagType type ) : base( type )
        {
        }

        /// <summary>
        /// The appearance supplies type, tag and formatting at once, so only the icon is new.
        /// </summary>
        public BLTagAppearanceWithIcon( byte[] iconData, BLTagAppearance appearance ) : base( appearance.Type, appearance.Tag, appearance ) =>
            IconData = iconData;

        public byte[] IconData { get; set; }
    }
}
