/*
 * Wraps a player-group usage record from the server as a business object, converting its group and
 * type ids to BLBaseGUID values and showing it by its name.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.Usages
{
    /// <summary>
    /// A promotion or access rule that names a player group; Type is a DYID_PLAYER_GROUP_USAGE_TYPES
    /// id.
    /// </summary>
    public class BLPlayerGroupUsage : BLBase
    {
        public BLPlayerGroupUsage(TPlayerGroupUsage transport, IServer server)
            : base(transport, server)
        {
            PlayerGroup = transport.playerGroup.GetBaseGUID();
            Type = transport.type.GetBaseGUID();
            Name = transport.name;
        }

        public BLBaseGUID PlayerGroup { get; }

        public BLBaseGUID Type { get; }

        public string Name { get; }

        public override string ToString()
        {
            // Item controls that show this object without a template or display member fall back
            // to ToString, so they display this name.
            return Name;
        }
    }
}
