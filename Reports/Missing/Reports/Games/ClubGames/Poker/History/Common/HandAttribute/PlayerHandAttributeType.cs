/*
 * Lists the kinds of suspicion a player's hand can be flagged with.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.HandAttribute
{
    public enum PlayerHandAttributeType
    {
        Pbl,
        Fr,
        Fe,
        Fsh,
        NewPlayer,
        Ace
    }
}
