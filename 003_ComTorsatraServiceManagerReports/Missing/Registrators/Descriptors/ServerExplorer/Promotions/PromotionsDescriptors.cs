namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Promotions
{
    public class BonusAbuseSettingsDescriptor : PlaceholderReport
    {
        public BonusAbuseSettingsDescriptor()
            : base("Bonus abuse settings", typeof(BLBonusAbuseSettings))
        {
        }
    }

    public class BLBonusAbuseSettings : PlaceholderRow
    {
    }

    public class ContestSettingsDescriptor : PlaceholderReport
    {
        public ContestSettingsDescriptor()
            : base("Contest settings", typeof(BLContestSetting))
        {
        }
    }

    public class BLContestSetting : PlaceholderRow
    {
    }

    public class ContestsDescriptor : PlaceholderReport
    {
        public ContestsDescriptor()
            : base("Contests", typeof(BLContest))
        {
        }
    }

    public class BLContest : PlaceholderRow
    {
    }

    public class PromotionsDescriptor : PlaceholderReport
    {
        public PromotionsDescriptor()
            : base("Promotions", typeof(BLPromotion))
        {
        }
    }

    public class BLPromotion : PlaceholderRow
    {
    }

    public class PlayerRevenuePaymentDescriptor : PlaceholderReport
    {
        public PlayerRevenuePaymentDescriptor()
            : base("Player revenue payments", typeof(BLPlayerRevenuePayment))
        {
        }
    }

    public class BLPlayerRevenuePayment : PlaceholderRow
    {
    }
}
