// Transport of a player's note on another player: its text and colour mark.
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TPlayerNotes
    {
        public string mark;
        public string text;
    }
}
