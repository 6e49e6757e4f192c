namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A user of the server (player, operator, agent, ...): login, full name, face, user type.
    /// </summary>
    public class TUser : TBaseObject
    {
        public string name;

        public string fullName;

        public string face;

        public TGuid userType;

        public long shortId;
    }

    /// <summary>
    /// A player at a game: the player's id, login and table nickname.
    /// </summary>
    public class TGamer : TBaseObject
    {
        public string login;

        public string nickname;
    }

    /// <summary>
    /// Who did something: a user, or nobody (the system).
    /// </summary>
    public class TInitiator
    {
        public TUser user;
    }

    /// <summary>
    /// The users one login mask found; single when the mask names one user.
    /// </summary>
    public class TFoundUsersList
    {
        public string searchMask;

        public bool single;

        public TUser[] users;
    }

    /// <summary>
    /// The names of the players' levels (GET_PLAYER_LEVEL_NAMES).
    /// </summary>
    public class TPlayerLevelNames
    {
        public TDictionaryItem[] compPointsLevelNames;
    }
}
