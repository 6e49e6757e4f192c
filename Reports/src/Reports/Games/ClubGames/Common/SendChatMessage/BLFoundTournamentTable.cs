/*
 * Wraps a transport poker tournament table as a BL object, keeping only its name. That name serves
 * both as Name and as the caption.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.Utils;


namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.SendChatMessage
{
    internal class BLFoundTournamentTable: BLBaseSMObject
    {
        private readonly string name;

        /// <summary>
        /// The base constructor receives the transport and server first; the name is read
        /// afterwards.
        /// </summary>
        public BLFoundTournamentTable( TPokerTournamentTable transport,IServer server )
            : base( transport, server )
        {
            name = transport.name;
        }

        public string Name => name;
        public override string GetCaption()
        {
            return name;
        }
    }
}
