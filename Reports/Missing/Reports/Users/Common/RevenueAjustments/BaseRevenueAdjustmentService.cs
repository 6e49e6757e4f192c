/*
 * Reads and adjusts a user's unpaid revenue on the server. Load and Adjust both hand the server's
 * answer to Set, which copies the first TUnpaidRevenue into the public properties. The properties
 * therefore show whatever the last answer held. They are empty until a call returns revenue.
 */
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Ajustments;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RevenueAjustments
{
    /// <summary>
    /// The unpaid revenue of a user (login, wallet, balance, currency) as the server last gave it,
    /// and its adjustment.
    /// </summary>
    internal class BaseRevenueAdjustmentService : IAdjustmentService
    {
        private readonly IServer server;
        private readonly BLBaseGUID userId;

        public BaseRevenueAdjustmentService(IServer server, BLBaseGUID userId)
        {
            this.server = server;
            this.userId = userId;
        }

        public string UserLogin { get; private set; }

        public BLUserBalance NetRevenue { get; private set; }

        public CurrencyMask CurrencyMask { get; private set; }

        public string CurrencyCode { get; private set; }

        public async Task Load()
        {
            // The user id is sent as the call's only argument.
            Set(await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_UNPAID_REVENUE, server, new object[] { userId }));
        }

        public async Task<bool> Adjust(BLBaseGUID wallet, decimal amount, string comment)
        {
            // The arguments go in this order: user, wallet, amount, comment.
            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.ADJUST_UNPAID_REVENUE, server, new object[] { userId, wallet, amount, comment });

            // The properties are refreshed from the adjustment's own answer, so no separate Load
            // is needed after it.
            Set(result);

            return result.IsLoaded;
        }

        private void Set(AsyncCallEventArgs result)
        {
            var revenue = result.Objects.OfType<TUnpaidRevenue>().FirstOrDefault();

            // An answer without revenue leaves the previous values in place rather than clearing
            // them.
            if (revenue != null)
            {
                UserLogin = revenue.login;
                NetRevenue = new BLUserBalance(revenue.wallet.GetBaseGUID(), revenue.balance);
                // The currency mask is built from the server's number of decimals.
                CurrencyMask = new CurrencyMask(revenue.decimals);
                CurrencyCode = revenue.currencyCode;
            }
        }
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// The revenue of a user not paid yet, in one wallet.
    /// </summary>
    public class TUnpaidRevenue
    {
        public TGuid user;

        public string login;

        public TGuid wallet;

        public decimal balance;

        public string currencyCode;

        public int decimals;
    }
}
