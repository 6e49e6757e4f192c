/*
 * Holds what a wallet action needs from a player's or an agent's wallet row: the user, the wallet
 * type and the server. Subclasses call the server and attach MethodCallCompleted to the call's
 * completion, which reloads the report on success.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.Cashier.Summary;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Cashier.Summary;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Wallet
{
    /// <summary>
    /// The user and wallet type of a player's or agent's wallet row; the report reloads once the
    /// server has answered.
    /// </summary>
    abstract class BaseUserWalletPreferredActionLogic
    {
        protected readonly bool isPlayer;
        protected readonly IServer server;
        protected readonly BLBaseGUID userId;
        protected readonly BLBaseGUID walletType;
        private readonly IReportContext reportContext;

        /// <summary>
        /// The chained constructor runs first and sets the shared fields; only then is isPlayer
        /// set.
        /// </summary>
        protected BaseUserWalletPreferredActionLogic(BLPlayerWallet playerWallet, IReportContext reportContext)
            : this(playerWallet.UserId, playerWallet.WalletType, playerWallet.Server, reportContext)
        {
            isPlayer = true;
        }

        /// <summary>
        /// isPlayer stays false here, and that is the only difference between the two public paths.
        /// </summary>
        protected BaseUserWalletPreferredActionLogic(BLAgentWallet agentWallet, IReportContext reportContext)
            : this(agentWallet.UserId, agentWallet.WalletType, agentWallet.Server, reportContext)
        {
        }

        private BaseUserWalletPreferredActionLogic(BLBaseGUID userId, BLBaseGUID walletType, IServer server, IReportContext reportContext)
        {
            this.userId = userId;
            this.walletType = walletType;
            this.server = server;
            this.reportContext = reportContext;
        }

        protected void MethodCallCompleted(object sender, AsyncCallEventArgs e)
        {
            // The report reloads only on success, and not at all when no report context was given.
            if (e.IsLoaded)
            {
                reportContext?.Reload();
            }
        }
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// One wallet of a player or agent.
    /// </summary>
    public class TUserWallet : TBaseObject
    {
        /// <summary>
        /// The user who owns the wallet.
        /// </summary>
        public TGuid user;

        public TGuid walletType;

        /// <summary>
        /// Whether this wallet is the user's preferred one.
        /// </summary>
        public bool preferred;
    }
}
