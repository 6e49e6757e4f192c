/*
 * Connects a revenue adjustment service to the shared adjustment dialog view model. Load copies
 * the user's login, net revenue balance and currency formatting from the service into the
 * base-class state, and the wallet to adjust comes from that same net revenue value.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Ajustments;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RevenueAjustments
{
    internal class RevenueAdjustmentViewModel : BaseAdjustmentViewModel, ILoadViewModel
    {
        /// <summary>
        /// Kept as the revenue-specific type so that UserLogin, NetRevenue and the currency members
        /// can be read without casting.
        /// </summary>
        private readonly BaseRevenueAdjustmentService revenueAdjustmentService;

        public RevenueAdjustmentViewModel(BaseRevenueAdjustmentService revenueAdjustmentService) : base(revenueAdjustmentService)
        {
            this.revenueAdjustmentService = revenueAdjustmentService;
        }

        public void Load()
        {
            EntityName = revenueAdjustmentService.UserLogin;
            // The dialog shows one user, named by the login set just above.
            SingleUserVisible = true;
            SetBalance(revenueAdjustmentService.NetRevenue);
            CurrencyMask = revenueAdjustmentService.CurrencyMask.RegExpMask;
            CurrencyCode = revenueAdjustmentService.CurrencyCode;
        }

        protected override BLBaseGUID GetSelectedWallet()
        {
            // Reads NetRevenue again on each call, so it returns the wallet of the current revenue
            // value.
            return revenueAdjustmentService.NetRevenue.Wallet;
        }

        public override string BalanceText => "Unpaid revenue";

        public override string Caption => Resources.DIALOG_CAPTION_ADJUST_REVENUE;

        public override string OperationCaption => "Adjust unpaid revenue for";
    }
}
