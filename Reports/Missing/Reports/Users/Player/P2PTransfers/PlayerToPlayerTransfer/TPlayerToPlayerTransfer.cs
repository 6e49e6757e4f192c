using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// Money a player sends to another player, pending until an operator approves or cancels it.
    /// </summary>
    public class TPlayerToPlayerTransfer : TBaseObject
    {
        public TUser sender;

        public TUser receiver;

        public TMoney amount;

        public DateTime? date;

        public TGuid status;

        public TGuid type;
    }
}
