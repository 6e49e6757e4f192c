using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Common
{
    /// <summary>
    /// A named poker combination and its cards as text.
    /// </summary>
    public class CardsCombination
    {
        public string CombinationName { get; set; }

        public string Cards { get; set; }
    }

    public class CardsCombinationsList
    {
        public List<CardsCombination> Combinations { get; set; } = new List<CardsCombination>();
    }
}
