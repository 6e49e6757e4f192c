/*
 * Five attribute groups numbered 0–4 by order; Gameplay is default.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Attributes
{
    public enum PokerTableAttributeGroup
    {
        Gameplay,

        OfcFantasy,

        Other,

        Seats,

        GameType
    }
}
