/*
 * A player group's id, name and status as passed between the client and the transport. Equality
 * and hashing use the id alone, so two copies of one group with different names still match.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.Common
{
    public enum PlayerGroupStatus
    {
        Active,
        Deleted
    }

    /// <summary>
    /// A player group as an action names it; equal by id.
    /// </summary>
    public class BLPlayerGroupName
    {
        public BLPlayerGroupName(BLBaseGUID id, string name, PlayerGroupStatus status = PlayerGroupStatus.Active)
        {
            Id = id;
            Name = name;
            Status = status;
        }

        /// <summary>
        /// Any objectStatus other than Deleted maps to Active.
        /// </summary>
        public BLPlayerGroupName(TPlayerGroupName transport, IServer server)
            : this(transport.guid.GetBaseGUID(), transport.name,
                transport.objectStatus == ObjectStatus.Deleted ? PlayerGroupStatus.Deleted : PlayerGroupStatus.Active)
        {
        }

        public BLBaseGUID Id { get; }

        public string Name { get; }

        public PlayerGroupStatus Status { get; }

        public BLPlayerGroupName Clone()
        {
            return new BLPlayerGroupName(Id, Name, Status);
        }

        public TPlayerGroupName CreateTransport()
        {
            // The transport gets the guid and the name; Status is not written to it.
            return new TPlayerGroupName { guid = Id.PrepareGuid(), name = Name };
        }

        public override bool Equals(object obj)
        {
            // The static object.Equals is used, so two null ids count as equal; otherwise
            // BLBaseGUID's own Equals decides.
            return obj is BLPlayerGroupName other && Equals(other.Id, Id);
        }

        public override int GetHashCode()
        {
            // Agrees with Equals: every group with a null id hashes to 0.
            return Id?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
