/*
 * Holds a list of table ids and a message text, and turns them into the transport arguments for
 * sending a message to those tables' chats.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.Utils;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.SendChatMessage
{
    internal class BLSendMessageToChatOfTableArgs : ITransportable<TSendMessageToChatOfTableArgs>
    {
        readonly List<BLBaseGUID> table;
        readonly string message;

        /// <summary>
        /// The list is stored by reference, not copied, so changes the caller makes before
        /// CreateTransport are included.
        /// </summary>
        public BLSendMessageToChatOfTableArgs( List<BLBaseGUID> table, string message )
        {
            this.table = table;
            this.message = message;
        }

        /// <summary>
        /// The ids are converted with PrepareGUIDArray on every call, and the message is passed
        /// through unchanged.
        /// </summary>
        public TSendMessageToChatOfTableArgs CreateTransport()
        {
            return new TSendMessageToChatOfTableArgs
            {
                tables = this.table.PrepareGUIDArray(),
                message = this.message
            };
        }
    }
}
