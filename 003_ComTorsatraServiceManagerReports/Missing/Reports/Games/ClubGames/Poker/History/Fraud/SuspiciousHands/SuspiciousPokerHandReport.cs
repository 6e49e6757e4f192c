using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.HandAttribute;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands
{
    /// <summary>
    /// A hand in which the hero did something suspicious, with the amounts each suspicion is
    /// judged by and the data of the hero and the opponent who won.
    /// </summary>
    internal class SuspiciousPokerHandReport : BLReportBase
    {
        protected SuspiciousPokerHandReport(TSuspiciousPokerHand transport, IServer server)
            : base(transport, server)
        {
            HeroNickname = transport.heroNickname;
            PlayerHandAttributes = new PlayerHandAttributeTypeEnumConverter(new SessionContext(server).Constants.PlayerHandAttributeTypeIds).CreateEnumList(transport.attributes ?? new TGuid[0]);
            Equity = transport.equity.GetDecimal();
            NeedToCallPercent = transport.needToCallPercent.GetDecimal();
            NeedToCall = transport.needToCall.GetMoney();
            StackLostPercent = transport.stackLostPercent.GetDecimal();
            Bets = transport.bets.GetMoney();
            Stack = transport.stack.GetMoney();
            HeroInfo = new SuspiciousPokerHandGamerInfo(transport.hero);
            OpponentInfo = new SuspiciousPokerHandGamerInfo(transport.opponent);
        }

        public string HeroNickname { get; }

        public IReadOnlyList<PlayerHandAttributeType> PlayerHandAttributes { get; }

        public decimal Equity { get; }

        public decimal NeedToCallPercent { get; }

        public Money NeedToCall { get; }

        public decimal StackLostPercent { get; }

        public Money Bets { get; }

        public Money Stack { get; }

        public SuspiciousPokerHandGamerInfo HeroInfo { get; }

        public SuspiciousPokerHandGamerInfo OpponentInfo { get; }

        public override string GetCaption()
        {
            return "Suspicious poker hand";
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(HeroNickname), nameof(Equity), nameof(NeedToCallPercent), nameof(StackLostPercent) };
        }
    }

    /// <summary>
    /// One player of a suspicious hand: new or not, the equity shown to them and the real one, and
    /// their combinations.
    /// </summary>
    internal class SuspiciousPokerHandGamerInfo
    {
        public SuspiciousPokerHandGamerInfo(TSuspiciousPokerHandGamer transport)
        {
            NewPlayer = transport.newPlayer;
            VisibleEquity = transport.visibleEquity.GetDecimal();
            RealEquity = transport.realEquity.GetDecimal();
            CardsCombinations = new CardsCombinationsList
            {
                Combinations = (transport.combinations ?? new TCardsCombination[0]).Select(combination => new CardsCombination { CombinationName = combination.name, Cards = combination.cards }).ToList()
            };
        }

        public bool NewPlayer { get; }

        public decimal VisibleEquity { get; }

        public decimal RealEquity { get; }

        public CardsCombinationsList CardsCombinations { get; }
    }
}
