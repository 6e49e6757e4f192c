// Transport of a suspicious poker hand: the hero's suspicions, the amounts and both players' data.
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TSuspiciousPokerHand : TBaseObject
    {
        public string heroNickname;
        public TGuid[] attributes;
        public double equity;
        public double needToCallPercent;
        public TMoney needToCall;
        public double stackLostPercent;
        public TMoney bets;
        public TMoney stack;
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
}
