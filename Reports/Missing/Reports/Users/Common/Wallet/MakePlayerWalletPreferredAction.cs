/*
 * Menu action that makes the selected player wallet the preferred one. It hands the wallet and the
 * current report context to MakeUserWalletPreferredActionLogic.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.Summary;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Wallet
{
    /// <summary>
    /// Makes the selected wallet of the player the preferred one; the report reloads after.
    /// </summary>
    class MakePlayerWalletPreferredAction : SingleSelectionAction
    {
        public override string GetCaption() => "Make preferred";

        protected override string Permission => "Make wallet preferred (Player Explorer)";

        protected override bool CheckState(BLBase selectedObject)
        {
            // The action is enabled only for a wallet that is not already preferred. The selection
            // must be a BLPlayerWallet, or the cast throws.
            return !((BLPlayerWallet)selectedObject).Preferred;
        }

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            // The report context goes along so the report can reload after the server answers.
            new MakeUserWalletPreferredActionLogic((BLPlayerWallet)selectedObject, controller.CurrentReportContext).Call();
        }
    }
}
