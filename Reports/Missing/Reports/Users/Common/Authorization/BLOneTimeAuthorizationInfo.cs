using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization
{
    /// <summary>
    /// What the server gives for a one-time sign-in as a user: the user's login and the password
    /// that is good for one sign-in.
    /// </summary>
    public class BLOneTimeAuthorizationInfo
    {
        public BLOneTimeAuthorizationInfo(TOneTimeAuthorizationInfo transport, IServer server)
        {
            Login = transport.login;
            Password = transport.password;
        }

        public string Login { get; }

        public string Password { get; }
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A one-time sign-in as a user of a type; asked for with the user's id or login.
    /// </summary>
    public class TOneTimeAuthorizationInfo
    {
        public TGuid userType;

        public TGuid user;

        public string login;

        public string password;
    }
}
