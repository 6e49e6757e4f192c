// Transport of a suspicious poker hand: the hero's suspicions, the amounts and both players' data.
using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TSuspiciousPokerHand : TBaseObject
    {
        public string heroNickname;
        public TGamer heroGamer;
        public string face;
        public DateTime date;
        public TGuid gameSession;
        public TSuspiciousPokerHandGame game;
        public string pocketCards;
        public string opponentPocketCards;
        public TGuid[] attributes;
        public double equity;
        public double needToCallPercent;
        public TMoney needToCall;
        public double stackLostPercent;
        public TMoney bets;
        public TMoney stack;
        public TMoney rake;
        public TSuspiciousPokerHandGamer hero;
        public TSuspiciousPokerHandGamer opponent;
    }

    public class TSuspiciousPokerHandGamer
    {
        public bool newPlayer;
        public double visibleEquity;
        public double realEquity;
        public TCardsCombination[] combinations;
    }

    public class TCardsCombination
    {
        public string name;
        public string cards;
    }

    public class TSuspiciousPokerHandGame
    {
        public string name;
        public string walletShortName;
        public string stakes;
        public string[] attributes;
        public TGuid gameType;
        public bool highStake;
        public int seats;
    }

    /// <summary>
    /// The suspicious hands of the faces named (all when none) whose hero's login and nickname
    /// fit the masks or uploaded lists, played in the period, at the game types, in the wallets
    /// (of the bets) and at the table size named, at high stakes when asked, with bets and rake of
    /// at least the amounts given and flagged with any of the attributes named.
    /// </summary>
    public class TSuspiciousPokerHandFilter : TBaseFilter
    {
        public string[] faces;
        public THistoryGamerNickname playerNickname;
        public THistoryGamerLogin playerLogin;
        public DateTime? from;
        public DateTime? to;
        public TGuid[] gameTypes;
        public bool highStake;
        public TGuid[] wallets;
        public int? seats;
        public decimal? loss;
        public decimal? rake;
        public TGuid[] attributes;
    }

    /// <summary>
    /// A criterion of a history filter: a wildcard mask, or the id of a list uploaded before.
    /// </summary>
    public class TUploadFilter
    {
        public string mask;
        public TGuid filterId;
    }

    public class THistoryGamerNickname : TUploadFilter
    {
    }

    public class THistoryGamerLogin : TUploadFilter
    {
    }

    /// <summary>
    /// The detailed history of one hand (game session) as text.
    /// </summary>
    public class TDetailedHandHistory : TBaseObject
    {
        public string text;
    }
}
