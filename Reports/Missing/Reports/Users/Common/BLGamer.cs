using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common
{
    /// <summary>
    /// A player as seen at a game: the player's id, login and the nickname shown at the table.
    /// </summary>
    public class BLGamer : BLBase
    {
        public BLGamer(TGamer transport, IServer server)
            : base(transport, server)
        {
            Login = transport.login;
            Nickname = transport.nickname;
        }

        public string Login { get; }

        public string Nickname { get; }

        public override string ToString()
        {
            return Login;
        }
    }
}
