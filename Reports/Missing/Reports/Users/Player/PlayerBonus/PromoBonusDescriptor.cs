/*
 * Declares a report captioned "Promo bonuses" whose rows are BLPromoBonus, a type adding nothing
 * to PlaceholderRow.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.PlayerBonus
{
    public class PromoBonusDescriptor : PlaceholderReport
    {
        public PromoBonusDescriptor()
            : base("Promo bonuses", typeof(BLPromoBonus))
        {
        }
    }

    public class BLPromoBonus : PlaceholderRow
    {
    }
}
