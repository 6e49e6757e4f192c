/*
 * Turns one TSuspiciousPokerHand transport into the rows of the suspicious hands report and of its
 * details. SuspiciousPokerHandReport reads the transport once in its constructor, putting empty
 * objects in place of some missing nested ones, and keeps the results in get-only properties.
 * GameInfo, SuspiciousPokerHandGamerInfo and the hero's explorer link are built from parts of that
 * transport. The two detail reports copy values out of a finished report or gamer info: the common
 * one takes the hand's figures, the gamer one takes a role label and one player's figures with the
 * combinations joined into text. Each GetOrderProperties names the columns its grid shows, in
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.HandAttribute;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands
{
    /// <summary>
    /// A hand in which the hero did something suspicious, with the amounts each suspicion is
    /// judged by and the data of the hero and the opponent who won.
    /// </summary>
    internal class SuspiciousPokerHandReport : BLReportBase
    {
        /// <summary>
        /// Protected, so these rows are only built through subclasses.
        /// </summary>
        protected SuspiciousPokerHandReport(TSuspiciousPokerHand transport, IServer server)
            : base(transport, server)
        {
            HeroNickname = transport.heroNickname;
            // A missing heroGamer is replaced by an empty TGamer. The new-player flag is true only
            // when hero exists and its newPlayer is true; a missing hero gives false.
            HeroNicknameLink = new NewSuspiciousGamerExplorerLink(new BLGamer(transport.heroGamer ?? new TGamer(), server), transport.heroNickname, transport.hero?.newPlayer == true);
            Face = transport.face;
            GameSessionId = transport.gameSession.GetBaseGUID();
            // A missing game is replaced by an empty transport, so Game is never null.
            Game = new GameInfo(transport.game ?? new TSuspiciousPokerHandGame());
            PocketCards = transport.pocketCards;
            OpponentPocketCards = transport.opponentPocketCards;
            // Guids are turned into enum members through the server's attribute id table, the same
            // table the filter's selector uses; a missing array gives an empty list.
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

        [DisplayText("Hero")]
        public NewSuspiciousGamerExplorerLink HeroNicknameLink { get; }

        public string Face { get; }

        public BLBaseGUID GameSessionId { get; }

        public GameInfo Game { get; }

        [DisplayText("Pocket cards")]
        public string PocketCards { get; }

        [DisplayText("Winner's pocket cards")]
        public string OpponentPocketCards { get; }

        public IReadOnlyList<PlayerHandAttributeType> PlayerHandAttributes { get; }

        /// <summary>
        /// Builds a new list on every read; the names appear as the enum declares them, for example
        /// NewPlayer.
        /// </summary>
        [DisplayText("Suspicions")]
        public IReadOnlyList<string> PlayerHandAttributeNames => PlayerHandAttributes.Select(attribute => attribute.ToString()).ToList();

        public decimal Equity { get; }

        [DisplayText("Need to call %")]
        public decimal NeedToCallPercent { get; }

        public Money NeedToCall { get; }

        [DisplayText("Stack lost %")]
        public decimal StackLostPercent { get; }

        public Money Bets { get; }

        public Money Stack { get; }

        public SuspiciousPokerHandGamerInfo HeroInfo { get; }

        public SuspiciousPokerHandGamerInfo OpponentInfo { get; }

        public override string GetCaption()
        {
            return "Suspicious poker hand";
        }

        /// <summary>
        /// The columns in order are: hero, game, both pocket cards, suspicions, equity and the two
        /// percentages. Face, NeedToCall, Bets, Stack and the gamer infos are not in this list.
        /// </summary>
        public override string[] GetOrderProperties()
        {
            return new[] { nameof(HeroNicknameLink), nameof(Game), nameof(PocketCards), nameof(OpponentPocketCards), nameof(PlayerHandAttributeNames), nameof(Equity), nameof(NeedToCallPercent), nameof(StackLostPercent) };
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
            // A missing combinations array gives an empty list; each transport combination becomes
            // one CardsCombination with its name and cards.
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

    /// <summary>
    /// The game of a hand: name, wallet, stakes and the game's attributes.
    /// </summary>
    internal class GameInfo
    {
        public GameInfo(TSuspiciousPokerHandGame transport)
        {
            GameName = transport.name;
            WalletShortName = transport.walletShortName;
            Stakes = transport.stakes;
            // Attributes is never null: a missing array becomes an empty one.
            Attributes = transport.attributes ?? new string[0];
        }

        public string GameName { get; }

        public string WalletShortName { get; }

        public string Stakes { get; }

        public IReadOnlyList<string> Attributes { get; }

        /// <summary>
        /// The Game property turns into just the game name wherever it is shown as text.
        /// </summary>
        public override string ToString()
        {
            return GameName;
        }
    }

    /// <summary>
    /// The hero's link, flagged when the hero is a new player.
    /// </summary>
    internal class NewSuspiciousGamerExplorerLink : GamerExplorerLink
    {
        public NewSuspiciousGamerExplorerLink(BLGamer gamer, string nickname, bool isNew)
            : base(gamer, nickname)
        {
            // The new-player flag is kept apart from the gamer and nickname given to the base
            // link.
            IsNew = isNew;
        }

        public bool IsNew { get; }
    }

    /// <summary>
    /// The common figures of a hand, as the one row of the details' common grid.
    /// </summary>
    internal class SuspiciousPokerHandCommonInfoReport : BLReportBase
    {
        /// <summary>
        /// Uses the hand's server and copies its six figures, so this row matches the hand it was
        /// made from.
        /// </summary>
        public SuspiciousPokerHandCommonInfoReport(SuspiciousPokerHandReport report)
            : base(report.Server)
        {
            Equity = report.Equity;
            NeedToCall = report.NeedToCall;
            NeedToCallPercent = report.NeedToCallPercent;
            Bets = report.Bets;
            Stack = report.Stack;
            StackLostPercent = report.StackLostPercent;
        }

        public decimal Equity { get; }

        [DisplayText("Need to call")]
        public Money NeedToCall { get; }

        [DisplayText("Need to call %")]
        public decimal NeedToCallPercent { get; }

        public Money Bets { get; }

        public Money Stack { get; }

        [DisplayText("Stack lost %")]
        public decimal StackLostPercent { get; }

        public override string GetCaption()
        {
            return "Hand";
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(Equity), nameof(NeedToCall), nameof(NeedToCallPercent), nameof(Bets), nameof(Stack), nameof(StackLostPercent) };
        }
    }

    /// <summary>
    /// One player's figures of a hand, as a row of the details' personal grid.
    /// </summary>
    internal class SuspiciousPokerHandGamerInfoReport : BLReportBase
    {
        /// <summary>
        /// Unlike the common report, no server is passed to the base.
        /// </summary>
        public SuspiciousPokerHandGamerInfoReport(string role, SuspiciousPokerHandGamerInfo info)
        {
            Role = role;
            NewPlayer = info.NewPlayer;
            VisibleEquity = info.VisibleEquity;
            RealEquity = info.RealEquity;
            // For example, combinations named "Pair" with cards "AA" and "Flush" with cards "KQ"
            // give "Pair AA, Flush KQ"; with no combinations the text is empty.
            Combinations = string.Join(", ", info.CardsCombinations.Combinations.Select(combination => combination.CombinationName + " " + combination.Cards));
        }

        public string Role { get; }

        [DisplayText("New player")]
        public bool NewPlayer { get; }

        [DisplayText("Visible equity")]
        public decimal VisibleEquity { get; }

        [DisplayText("Real equity")]
        public decimal RealEquity { get; }

        public string Combinations { get; }

        /// <summary>
        /// The caption is the role the caller gives, which is what tells the hero row from the
        /// opponent row.
        /// </summary>
        public override string GetCaption()
        {
            return Role;
        }

        public override string[] GetOrderProperties()
        {
            return new[] { nameof(Role), nameof(NewPlayer), nameof(VisibleEquity), nameof(RealEquity), nameof(Combinations) };
        }
    }
}
