// Transports of the chat message sent by the operator to tournament tables.
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TSendMessageToChatOfTableArgs
    {
        public TGuid[] tables;
        public string message;
    }

    public class TPokerTournamentTable : TBaseObject
    {
        public string name;

        public TGuid tournament;
    }
}
