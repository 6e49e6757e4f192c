/*
 * Holds note data: BLPlayerNotes copies mark and text from a transport-layer TPlayerNotes through
 * TLConverter.PrepareString. PlayerNotes pairs the player's note, the opponent's note and the
 * opponent login. Either note may be null.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.Notes
{
    public class BLPlayerNotes
    {
        public BLPlayerNotes(Com.Torsatra.ServiceManager.TransportLayer.TPlayerNotes notes)
        {
            // Both fields go through the same TLConverter.PrepareString call.
            this.Mark = Com.Torsatra.ServiceManager.Reports.Common.TLConverter.PrepareString(notes.mark);

            this.Text = Com.Torsatra.ServiceManager.Reports.Common.TLConverter.PrepareString(notes.text);
        }

        public string Text { get; }
        public string Mark { get; }
    }

    internal class PlayerNotes
    {
        public PlayerNotes(BLPlayerNotes playerNote, BLPlayerNotes opponentNote, string opponentLogin)
        {
            PlayerNote = playerNote;
            OpponentNote = opponentNote;
            OpponentLogin = opponentLogin;
        }

        public string OpponentLogin { get; }
        public BLPlayerNotes PlayerNote { get; }
        public BLPlayerNotes OpponentNote { get; }
    }
}
