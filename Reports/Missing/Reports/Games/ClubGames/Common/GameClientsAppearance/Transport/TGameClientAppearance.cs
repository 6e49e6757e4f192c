// Transport of the game client appearance settings: one face's sections, their tags and formats.

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// One face's appearance as sent over the wire, with one field per section; face says which
    /// face the sections belong to.
    /// </summary>
    public class TGameClientAppearance : TBaseObject
    {
        public string face;
        public TGameClientMyGamesHighlighting myGamesHighlighting;
        public TGameClientGamesInListHighlighting gamesInListHighlighting;
        public TGameClientTournamentStatusColoring tournamentStatusColoring;
        public TGameClientGamesFilterAppearance gamesFilterAppearance;
        public TGameClientOtherAppearance otherAppearanceSettings;
        public TGameClientTileImagesHighlighting tileImageHighlighting;
    }

    /// <summary>
    /// Carries the settings of several faces together in one array.
    /// </summary>
    public class TSetGameClientAppearanceSetttingsArgs
    {
        public TGameClientAppearance[] settings;
    }

    /// <summary>
    /// Every section derives from this, so each carries its own enabled flag.
    /// </summary>
    public class TGameClientAppearanceSection
    {
        public bool enabled;
    }

    public class TGameClientMyGamesHighlighting : TGameClientAppearanceSection
    {
        /// <summary>
        /// One text format per client type, told apart by each format's clientType.
        /// </summary>
        public TGameClientTextFormat[] formats;
    }

    public class TGameClientGamesInListHighlighting : TGameClientAppearanceSection
    {
        public TTagAppearanceWithIcon[] customTags;
        public TTagAppearanceWithIcon[] tableAttributes;
        public TTagAppearanceWithIcon[] tournamentAttributes;
    }

    public class TGameClientTournamentStatusColoring : TGameClientAppearanceSection
    {
        public TTagAppearance[] statuses;
    }

    public class TGameClientGamesFilterAppearance : TGameClientAppearanceSection
    {
        public TTagAppearanceWithIcon[] tableAttributes;
        public TTagAppearanceWithIcon[] tournamentAttributes;
    }

    public class TGameClientOtherAppearance : TGameClientAppearanceSection
    {
        public TGuid levelsVisibilty;
    }

    public class TGameClientTileImagesHighlighting : TGameClientAppearanceSection
    {
        public TTileImageAppearance[] tags;
    }

    /// <summary>
    /// A text format for one client type; colours and weight travel as strings.
    /// </summary>
    public class TGameClientTextFormat
    {
        public TGuid clientType;
        public string color;
        public string weight;
        public string backgroundColor;
    }

    /// <summary>
    /// Adds the tag text to the inherited client type and format fields, so each tag has its own
    /// format per client type.
    /// </summary>
    public class TTagAppearance : TGameClientTextFormat
    {
        public string tag;
    }

    /// <summary>
    /// Adds an icon file to a tag's format.
    /// </summary>
    public class TTagAppearanceWithIcon : TTagAppearance
    {
        public TFileStorageItem icon;
    }

    /// <summary>
    /// Not derived from the formats: a tile tag carries only a client type, a tag and an image,
    /// with no colours.
    /// </summary>
    public class TTileImageAppearance
    {
        public TGuid clientType;
        public string tag;
        public TFileStorageItem image;
    }
}
