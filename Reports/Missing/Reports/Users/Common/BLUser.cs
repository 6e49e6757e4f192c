/*
 * Business objects for server users built from TUser. BLUser copies the login, full name, face and
 * type, and can rebuild a TUser from them; BLPlayer adds the short id.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common
{
    /// <summary>
    /// A user of the server: login (Name), full name, face and user type.
    /// </summary>
    public class BLUser : BLBase
    {
        public BLUser(TUser transport, IServer server)
            : base(transport, server)
        {
            Name = transport.name;
            FullName = transport.fullName;
            Face = transport.face;
            // userType goes in through GetBaseGUID and back out through PrepareGuid in
            // CreateTransport.
            UserType = transport.userType.GetBaseGUID();
        }

        public string Name { get; }

        public string FullName { get; }

        public string Face { get; }

        public BLBaseGUID UserType { get; }

        public TUser CreateTransport()
        {
            // Only the fields this class keeps are sent back; a BLPlayer's ShortId is not
            // included.
            return new TUser { guid = Guid.PrepareGuid(), name = Name, fullName = FullName, face = Face, userType = UserType.PrepareGuid() };
        }

        public override string ToString()
        {
            // The login is what default text rendering of a user shows.
            return Name;
        }
    }

    public class BLPlayer : BLUser
    {
        public BLPlayer(TUser transport, IServer server)
            : base(transport, server)
        {
            ShortId = new ShortId(transport.shortId);
        }

        public ShortId ShortId { get; }
    }
}
