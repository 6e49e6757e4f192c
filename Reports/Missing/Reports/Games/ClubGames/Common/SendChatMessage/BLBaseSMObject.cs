/*
 * An abstract business object built from a transport object and a server, both passed straight to
 * BLBase. Every subclass must supply its text through GetCaption.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.SendChatMessage
{
    /// <summary>
    /// A server object shown by its caption.
    /// </summary>
    internal abstract class BLBaseSMObject : BLBase
    {
        protected BLBaseSMObject(TBaseObject transport, IServer server)
            : base(transport, server)
        {
        }

        public abstract string GetCaption();
    }
}
