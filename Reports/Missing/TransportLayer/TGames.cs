namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A game of the server: its unique name, caption, filter category, options and meta types.
    /// </summary>
    public class TBaseGame
    {
        public TGuid guid;

        public string name;

        public string caption;

        public TGuid filterCategory;

        public TGuid[] options;

        public TGuid[] metaTypes;
    }

    public class TCasinoGame : TBaseGame
    {
    }

    public class TBaseClubGame : TBaseGame
    {
    }

    /// <summary>
    /// A club game the server offers in the wallets it is asked for.
    /// </summary>
    public class TClubGame : TBaseClubGame
    {
        public TGuid[] wallets;
    }

    public class TOFCPokerGame : TBaseClubGame
    {
    }

    public class TGameFilterCategory
    {
        public TGuid guid;

        public string name;
    }

    /// <summary>
    /// A game of a remote system, with the wallets it is played in.
    /// </summary>
    public class TRemoteSystemGame : TBaseGame
    {
        public TGuid[] wallets;
    }

    public class TRemoteSystemGames
    {
        public TGuid guid;

        public string name;

        public TRemoteSystemGame[] games;
    }

    public class TExternalRemoteSystemGames
    {
        public TRemoteSystemGames[] externalGames;
    }

    /// <summary>
    /// The games configuration of the session (GET_GAMES_CONFIG).
    /// </summary>
    public class TGamesConfig
    {
        public TCasinoGame[] casinoGames;

        public TGameFilterCategory[] gameFilterCategories;

        public TRemoteSystemGames[] remoteSystems;
    }
}
