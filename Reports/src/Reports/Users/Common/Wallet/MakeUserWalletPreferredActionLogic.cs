/*
 * Asks the user to confirm, then asynchronously asks the server to make a player's or agent's
 * wallet preferred. The base's isPlayer flag picks the request, and MethodCallCompleted receives
 * the result.
 */
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.Cashier.Summary;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.Summary;
using Com.Torsatra.ServiceManager.ReportsBase;
using System.Windows.Forms;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Wallet
{
    class MakeUserWalletPreferredActionLogic : BaseUserWalletPreferredActionLogic
    {
        public MakeUserWalletPreferredActionLogic(BLPlayerWallet playerWallet, IReportContext reportContext) : base(playerWallet, reportContext)
        {
        }

        public MakeUserWalletPreferredActionLogic(BLAgentWallet agentWallet, IReportContext reportContext) : base(agentWallet, reportContext)
        {
        }

        public void Call()
        {
            // Only an explicit No aborts; any other dialog result goes on to the server call.
            if(MessageHelper.ShowQuestionMessage(Resources.QUESTION_MAKE_PREFERRED) == DialogResult.No)
            {
                return;
            }

            // The call returns without waiting; userId and walletType go as the request arguments,
            // in that order.
            SimplifiedServiceCall.AsyncCall(isPlayer? MethodIdCM.MAKE_PLAYER_WALLET_PREFERRED : MethodIdCM.MAKE_AGENT_WALLET_PREFERRED, server, new object[] { userId, walletType }, MethodCallCompleted);
        }
    }
}
