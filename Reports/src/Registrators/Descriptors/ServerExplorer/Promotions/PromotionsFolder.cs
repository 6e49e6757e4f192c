/*
 * Registers the Promotions folder of the Server Explorer report tree, along with two report
 * descriptors declared here: promotion usages and P2P referring settings. Each descriptor is a set
 * of property overrides. Together they give the report's title, the server method that loads its
 * rows, the row and filter types, the permission name, the default action and the actions offered
 * on a row. Every getter builds a new object or array on each read, so a caller that changes a
 * returned array does not change what later reads return.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Bookmakers.Bonus;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Cashier;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayerAwards;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Promotions;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Jackpots;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.PlayerBonus;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Core.Awards.Medals.Registry;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Shop;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.P2PReferringSettings;
using Comm = Com.Torsatra.ServiceManager.CommManagers;
using PromotionUsages = Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.PromotionUsages;
using Details = Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.P2PReferringSettings.Details;

namespace Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Promotions
{
    public class PromotionsFolder : ReportFolder
    {
        /// <summary>
        /// The order of this array is the order of the folder's entries. ReportSeparator instances
        /// split it into groups: promotion usages, promo bonuses and bonus abuse settings; game
        /// bonuses, tournament tickets and player awards; medals; promo codes; contests; jackpots;
        /// promotions and deposit bonus settings; shop products and purchases; and P2P referring. A
        /// new descriptor should go inside the group it belongs to, between the matching
        /// separators.
        /// </summary>
        public PromotionsFolder()
            : base("Promotions",
            new ITreeConfigReportItem[] {    new PromoUsageDescriptor(),
                                             new PromoBonusDescriptor(),
                                             new BonusAbuseSettingsDescriptor(),
                                             new ReportSeparator(),
                                             new GameBonusDescriptor(),
                                             new TournamentTicketDescriptor(),
                                             new PlayerAwardDescriptor(),
                                             new ReportSeparator(),
                                             new MedalDescriptor(),
                                             new ReportSeparator(),
                                             new PromoCodeDescriptor(),
                                             new ReportSeparator(),
                                             new ContestSettingsDescriptor(),
                                             new ContestsDescriptor(),
                                             new ReportSeparator(),
                                             new JackpotInfoDescriptor(),                       
                                             new JackpotAdjustmentsDescriptor(),
                                             new ReportSeparator(),
                                             new PromotionsDescriptor(),
                                             new DepositBonusSettingDescriptor(),
                                             new ReportSeparator(),
                                             new ProductListDescriptor(),
                                             new PurchasesDescriptor(),
                                             new ReportSeparator(),
                                             new ReferringSettingsDescriptor()
            }

            )
        {
        }
    }

    /// <summary>
    /// Lists promotion usages loaded with GET_PROMOTIONS_USAGES into PromotionUsages.BLPromoUsage
    /// rows, filtered by PromotionUsages.BLPromotionsUsagesFilter.
    /// </summary>
    public class PromoUsageDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get
            {
                return "Promotion usages";
            }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get
            {
                return Comm.MethodIdCM.GET_PROMOTIONS_USAGES;
            }
        }

        public override Type TargetObjectType
        {
            get
            {
                return typeof(PromotionUsages.BLPromoUsage);
            }
        }

        public override Type FilterReportType
        {
            get
            {
                return typeof(PromotionUsages.BLPromotionsUsagesFilter);
            }
        }

        /// <summary>
        /// The permission name is a separate literal from Title, so renaming the report does not
        /// rename its permission.
        /// </summary>
        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            get
            {
                return new ReportsBase.Permissions.PermissionsInfo("Promotion usages (Server Explorer)");
            }
        }

        /// <summary>
        /// The default action is the approve action, which also appears in ActionTree below, so the
        /// default runs an action the user can also pick from the list.
        /// </summary>
        public override Type DefaultActionType
        {
            get
            {
                return typeof(PromotionUsages.ApprovePromoUsageAction);
            }
        }

        public override IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                // Actions in menu order: open the promotion, then view its bonus rewards, where
                // the action takes a label string as its only argument. An ActionSeparator then
                // sets the approve and decline actions apart from the viewing actions.
                return new ITreeConfigActionItem[] { new OpenPromotionAction(), 
                                                     new PromotionUsages.ViewPromoUsageBonusesAction("Bonus rewards list (Server Explorer)"),
                                                     new ActionSeparator(),
                                                     new PromotionUsages.ApprovePromoUsageAction(),
                                                     new PromotionUsages.DeclinePromoUsageAction() };
            }
        }
    }


    /// <summary>
    /// Shows the P2P referring settings loaded with GET_REFERRING_SETTINGS as BLReferringSettings.
    /// PlayerRevenuePaymentDescriptor is nested under it as a child report.
    /// </summary>
    public class ReferringSettingsDescriptor : ReportDescriptor, ITreeConfigReportItem
    {
        public override string Title
        {
            get
            {
                return "P2P referring settings";
            }
        }

        /// <summary>
        /// The filter panel is hidden, which matches the BLEmptyFilter used as FilterReportType:
        /// this report has no filter fields to offer.
        /// </summary>
        public override bool VisibleFilter
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Asks for the result to be shown as a card instead of a list.
        /// </summary>
        public override bool IsShowAsCard
        {
            get
            {
                return true;
            }
        }

        public override Comm.MethodId LoadingMethodId
        {
            get
            {
                return Comm.MethodIdCM.GET_REFERRING_SETTINGS;
            }
        }

        public override Type TargetObjectType
        {
            get
            {
                return typeof(BLReferringSettings);
            }
        }

        public override Type FilterReportType
        {
            get
            {
                return typeof(BizLogic.BLEmptyFilter);
            }
        }

        public override ReportsBase.Permissions.PermissionsInfo PermissionsInfo
        {
            get
            {
                return new ReportsBase.Permissions.PermissionsInfo("P2P referring settings (Server Explorer)");
            }
        }

        public override IList<ITreeConfigActionItem> ActionTree
        {
            get
            {
                return new ITreeConfigActionItem[] { new PlayerToPlayerReferringSettingsAction(),
                                                     new Details.P2PReferringPayoutDetailsAction()};
            }
        }

        /// <summary>
        /// The default action is the settings action, which is the first entry in ActionTree.
        /// </summary>
        public override Type DefaultActionType
        {
            get
            {
                return typeof(PlayerToPlayerReferringSettingsAction);
            }
        }

        /// <summary>
        /// Child reports nested under this descriptor in the tree. There is only one, the player
        /// revenue payment report.
        /// </summary>
        public override ICollection<ITreeConfigReportItem> ReportTree
        {
            get
            {
                return new ITreeConfigReportItem[]
                {
                    new PlayerRevenuePaymentDescriptor()
                };
            }
        }

    }
}
