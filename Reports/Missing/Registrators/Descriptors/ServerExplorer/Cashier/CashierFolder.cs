/*
 * Declares the Cashier report folder, whose item list is empty so it holds no reports. Also
 * declares two descriptors, promo codes and deposit bonus settings, each passing a title and a row
 * type to PlaceholderReport.
 */
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Cashier
{
    public class CashierFolder : ReportFolder
    {
        public CashierFolder()
            : base("Cashier",
                // The reports of this folder: their descriptors are added to this list.
                new ITreeConfigReportItem[]
                {
                })
        {
        }
    }

    /// <summary>
    /// Its rows are BLPromoCode, which adds nothing to PlaceholderRow.
    /// </summary>
    public class PromoCodeDescriptor : PlaceholderReport
    {
        public PromoCodeDescriptor()
            : base("Promo codes", typeof(BLPromoCode))
        {
        }
    }

    public class BLPromoCode : PlaceholderRow
    {
    }

    public class DepositBonusSettingDescriptor : PlaceholderReport
    {
        public DepositBonusSettingDescriptor()
            : base("Deposit bonus settings", typeof(BLDepositBonusSetting))
        {
        }
    }

    public class BLDepositBonusSetting : PlaceholderRow
    {
    }
}
