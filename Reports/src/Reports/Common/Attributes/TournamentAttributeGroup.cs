/*
 * Eight groups numbered 0–7; Gameplay is 1 here but 0 in PokerTableAttributeGroup.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Attributes
{
    public enum TournamentAttributeGroup
    {
        Contributions,

        Gameplay,

        OfcFantasy,

        Other,

        Seats,

        GameType,

        Prizes,

        Satellites
    }
}
