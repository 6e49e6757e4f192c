/*
 * Holds why a tournament was canceled and shows it as its text. The converter builds it from the
 * transport's reason alone.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.DistributePrizes
{
    /// <summary>
    /// Why a tournament was canceled.
    /// </summary>
    internal class CanceledTournamentStatusDetails(string reason)
    {
        public string Reason { get; } = reason;

        public override string ToString()
        {
            // Returns the reason itself, so a list shows it directly; a null reason gives null.
            return Reason;
        }
    }
}

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.DistributePrizes.Transport
{
    internal static class CanceledTournamentStatusDetailsTransportConverter
    {
        public static CanceledTournamentStatusDetails Create(TBaseCanceledTournamentStatusDetails transport, IServer server)
        {
            return new CanceledTournamentStatusDetails(transport.reason);
        }
    }
}
