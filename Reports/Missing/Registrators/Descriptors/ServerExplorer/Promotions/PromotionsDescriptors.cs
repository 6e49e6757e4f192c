/*
 * Declares the promotions reports. Bonus abuse settings, contests, promotions and player revenue
 * payments each pass only a title and a row type with no members to PlaceholderReport. Contest
 * settings is a full ReportDescriptor with its own loading method, row type, filter, permission
 * and an action that enables a setting.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Contests.Settings;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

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

    /// <summary>
    /// The contest settings; a disabled one can be enabled.
    /// </summary>
    public class ContestSettingsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title => "Contest settings";

        /// <summary>
        /// The loading method comes from ContestSettingMethodIds and is not declared here.
        /// </summary>
        public override MethodId LoadingMethodId => ContestSettingMethodIds.GET_CONTEST_SETTINGS;

        /// <summary>
        /// The rows are BLContestSetting objects.
        /// </summary>
        public override Type TargetObjectType => typeof(BLContestSetting);

        /// <summary>
        /// Uses BLEmptyFilter with the filter panel hidden, so the report loads with no user input.
        /// </summary>
        public override Type FilterReportType => typeof(BLEmptyFilter);

        public override bool VisibleFilter => false;

        public override PermissionsInfo PermissionsInfo => new PermissionsInfo("Contest settings (Server Explorer)");

        /// <summary>
        /// Built anew on each read; EnableContestSettingAction is the only action.
        /// </summary>
        public override IList<ITreeConfigActionItem> ActionTree => new ITreeConfigActionItem[]
        {
            new EnableContestSettingAction()
        };
    }

    public class ContestsDescriptor : PlaceholderReport
    {
        /// <summary>
        /// Unlike contest settings above, this passes only a title and BLContest rows.
        /// </summary>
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
