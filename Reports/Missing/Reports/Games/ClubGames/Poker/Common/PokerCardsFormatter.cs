using System.Collections.Generic;
using System.Text;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Base.Property.Formatters;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Common
{
    /// <summary>
    /// Shows cards given as rank and suit pairs ("AhTd") with suit signs, hearts and diamonds in
    /// red, as the grid's HTML; hidden cards show as blocks.
    /// </summary>
    internal class PokerCardsFormatter : StringValuePropertyFormatter<string>
    {
        private static readonly Dictionary<char, string> Suits = new Dictionary<char, string>
        {
            ['h'] = "<color=red>\u2665</color>",
            ['d'] = "<color=red>\u2666</color>",
            ['c'] = "\u2663",
            ['s'] = "\u2660"
        };

        private readonly bool hideCards;

        public PokerCardsFormatter(bool hideCards)
        {
            this.hideCards = hideCards;
        }

        public override string Format(string cards, BLReportBase context)
        {
            var result = new StringBuilder();

            for (var i = 0; cards != null && i + 1 < cards.Length; i += 2)
            {
                if (hideCards)
                {
                    result.Append('\u2588');
                    continue;
                }

                result.Append(cards[i]).Append(Suits.TryGetValue(char.ToLowerInvariant(cards[i + 1]), out var suit) ? suit : cards[i + 1].ToString());
            }

            return result.ToString();
        }
    }
}
