/*
 * Transport shapes for a face's casino lobby. The read config holds tabs and banners with full
 * game details, and the selection shapes hold the offered games grouped by name. The set config
 * mirrors the read config but lists each game only by id, caption, type and face.
 * TGetGameClientAppearanceGame asks for the full details of given ids.
 */
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TGameClientAppearanceGamesListItem : TBaseObject
    {
        public string face;

        public string name;

        public TGuid type;

        public int totalGames;

        public TFileStorageItem[] images;
    }

    public class TGamesClientAppearanceGamesListConfig
    {
        public string face;

        public TGameClientAppearancesGamesList[] tabs;

        /// <summary>
        /// A single list, unlike tabs, since a face has one set of table banners.
        /// </summary>
        public TGameClientAppearancesGamesList banners;
    }

    public class TGameClientAppearancesGamesList
    {
        public TGuid guid;

        public TGameClientAppearanceGame[] games;

        /// <summary>
        /// The list's name per language; lobby tabs are matched on these values when loaded.
        /// </summary>
        public TLocalizedString[] names;
    }

    public class TGameClientAppearanceGame
    {
        public string id;

        public TGuid type;

        /// <summary>
        /// The game the entry refers to, distinct from the entry's own id.
        /// </summary>
        public TGuid referenceId;

        public string name;

        public TGuid category;

        public string remoteSystemName;

        /// <summary>
        /// Nullable, so the server may leave a game's enabled state unstated.
        /// </summary>
        public bool? enabled;

        public TFileStorageItem image;
    }

    public class TGameClientAppearanceSelectGames
    {
        public string face;

        public TGameClientAppearanceSelectGame[] groups;
    }

    public class TGameClientAppearanceSelectGame
    {
        public string groupName;

        public TGameClientAppearanceGameId[] games;
    }

    public class TGameClientAppearanceGameId
    {
        public string id;

        public string caption;

        public TGuid type;

        public string face;
    }

    public class TGetGameClientAppearanceGame
    {
        public TGameClientAppearanceGameId[] ids;
    }

    public class TSetGameClientAppearanceGamesListConfig
    {
        public string face;

        public TSetGameClientAppearanceGamesList[] tabs;

        /// <summary>
        /// One banners list, as in the read config, but with games given only by
        /// TGameClientAppearanceGameId.
        /// </summary>
        public TSetGameClientAppearanceGamesList banners;
    }

    public class TSetGameClientAppearanceGamesList
    {
        public TGuid guid;

        public TGameClientAppearanceGameId[] games;

        public TLocalizedString[] names;
    }
}
