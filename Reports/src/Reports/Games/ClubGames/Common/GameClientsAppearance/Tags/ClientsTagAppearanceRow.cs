/*
 * Flattens one tag's appearance into a row with separate desktop and mobile color, weight,
 * background color and icon fields, plus one shared tag text. The two Set methods copy an
 * appearance into one side each, so each side can come from a different appearance.
 * GetDesktopTagAppearance rebuilds an icon appearance from the desktop side only, with no mobile
 * counterpart.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags
{
    public class ClientsTagAppearanceRow : ITagAppearance
    {
        public ClientsTagAppearanceRow( TagType type ) => Type = type;

        public TagType Type                    { get; }
        public string  Tag                     { get; set; }
        public string  DesktopColor            { get; set; }
        public string  DesktopWeight           { get; set; }
        public string  DesktopBackgroundColor  { get; set; }
        public byte[]  DesktopIconData         { get; set; }
        public string  MobileColor             { get; set; }
        public string  MobileWeight            { get; set; }
        public string  MobileBackgroundColor   { get; set; }
        public byte[]  MobileIconData          { get; set; }
        
        /// <summary>
        /// Tag and Type are left untouched; only the four desktop values are overwritten.
        /// </summary>
        public void SetDesktopFormatting( BLTagAppearanceWithIcon appearance )
        {
            DesktopColor           = appearance.Color;
            DesktopWeight          = appearance.Weight;
            DesktopBackgroundColor = appearance.BackgroundColor;
            // This stores the same array reference, so later changes to its bytes show in both
            // objects.
            DesktopIconData        = appearance.IconData;
        }
        
        /// <summary>
        /// Mirrors SetDesktopFormatting for the mobile fields; Tag is not changed here either.
        /// </summary>
        public void SetMobileFormatting( BLTagAppearanceWithIcon appearance )
        {
            MobileColor           = appearance.Color;
            MobileWeight          = appearance.Weight;
            MobileBackgroundColor = appearance.BackgroundColor;
            MobileIconData        = appearance.IconData;
        }
        public BLTagAppearanceWithIcon GetDesktopTagAppearance()
        {
            // The type-only constructor leaves ClientType unset. Tag comes from the shared row
            // value.
            return new( Type )
                   {
                       BackgroundColor = DesktopBackgroundColor,
                       Color           = DesktopColor,
                       IconData        = DesktopIconData,
                       Weight          = DesktopWeight,
                       Tag             = Tag
                   };

        }
    }
}
