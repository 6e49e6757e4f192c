/*
 * Wraps a TAvatarsPack transport as an AvatarsPackItem holding only the guid, name and status. The
 * constructor does the whole conversion, and Value exposes the result.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find.Transport
{
    /// <summary>
    /// The form a found pack comes back in; its avatars are not read.
    /// </summary>
    public class AvatarsPackItemTransportConverter
    {
        public AvatarsPackItemTransportConverter(TAvatarsPack transport, IServer server)
        {
            // The status is mapped with the AvatarsPackStatusIds cached in this server's session
            // data, so the transport and the server must match.
            var converter = new AvatarsPackStatusEnumConverter(SessionDataCache.Instance[server].Constants.AvatarsPackStatusIds);

            Value = new AvatarsPackItem(transport.guid.GetBaseGUID(), transport.name, converter.CreateEnum(transport.status));
        }

        public AvatarsPackItem Value { get; }
    }
}
