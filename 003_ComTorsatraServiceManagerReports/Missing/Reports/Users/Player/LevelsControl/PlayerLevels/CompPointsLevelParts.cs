using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    /// <summary>
    /// What a player must earn to reach and keep a level; kept as the server sent it.
    /// </summary>
    public class BLCompPointsLevelRequirements
    {
        private readonly TCompPointsLevelRequirements transport;

        public BLCompPointsLevelRequirements(TCompPointsLevelRequirements transport, IServer server)
        {
            this.transport = transport;
        }

        public TCompPointsLevelRequirements CreateTransport()
        {
            return transport;
        }
    }

    public class BLCompPointsLevelExpirations
    {
        private readonly TCompPointsLevelExpirations transport;

        public BLCompPointsLevelExpirations(TCompPointsLevelExpirations transport, IServer server)
        {
            this.transport = transport;
        }

        public TCompPointsLevelExpirations CreateTransport()
        {
            return transport;
        }
    }

    public class BLCompPointsLevelBenefits
    {
        private readonly TCompPointsLevelBenefits transport;

        public BLCompPointsLevelBenefits() : this(new TCompPointsLevelBenefits(), null)
        {
        }

        public BLCompPointsLevelBenefits(TCompPointsLevelBenefits transport, IServer server)
        {
            this.transport = transport;
        }

        public TCompPointsLevelBenefits CreateTransport()
        {
            return transport;
        }
    }
}
