using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.PayoutTable
{
    /// <summary>
    /// Opens the poker payout tables of a server from a tournament setting editor.
    /// </summary>
    internal class PokerPayoutTableNavigationService
    {
        public PokerPayoutTableNavigationService(IServer server)
        {
            Server = server;
        }

        public IServer Server { get; }
    }
}
