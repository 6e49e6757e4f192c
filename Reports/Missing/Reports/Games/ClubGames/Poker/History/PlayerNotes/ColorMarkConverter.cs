namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.PlayerNotes
{
    /// <summary>
    /// Turns a note's colour mark (a colour name or #RRGGBB) into a coloured square of the grid's
    /// HTML text; no mark gives an empty string.
    /// </summary>
    internal class ColorMarkConverter
    {
        public string GetMark(string mark)
        {
            return string.IsNullOrEmpty(mark) ? string.Empty : "<color=" + mark + ">\u25A0</color>";
        }
    }
}
