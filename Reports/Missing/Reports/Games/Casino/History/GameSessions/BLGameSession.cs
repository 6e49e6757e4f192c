/*
 * Turns one TPlayerGameSession from the server into a read-only report row for a player's casino
 * session. The protected constructor copies the transport fields into get-only properties. On the
 * way it converts money fields with GetMoney, looks up the currency in session data by wallet, and
 * wraps the gamer in BLGamer to get the login link and nickname. It also joins the address,
 * device, client and system arrays into comma-separated text. Attributes on each property set how
 * its column is shown, and DefaultExplorer names the player link. The class is abstract, so only
 * derived rows are created.
 */
using System;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ExplorerLink;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.History.GameSessions
{
    /// <summary>
    /// A player's session at a casino game table: when and where it was played, the player, the
    /// money from the initial to the closing balance, and the player's addresses, devices and
    /// clients.
    /// </summary>
    internal abstract class BLGameSession : BLReportBase
    {
        /// <summary>
        /// Leaves every property at its default value; nothing is read from a session.
        /// </summary>
        protected BLGameSession()
        {
        }

        /// <summary>
        /// Copies every field at construction time; the properties are get-only, so a changed
        /// session needs a new row.
        /// </summary>
        protected BLGameSession(TPlayerGameSession session, IServer server)
            : base(session, server)
        {
            // One BLGamer supplies both the login link and the nickname, so the two always
            // describe the same gamer object.
            var gamer = new BLGamer(session.gamer, server);

            GameSessionId = session.gameSessionId;
            StartDate = session.startDate;
            EndDate = session.endDate;
            Face = session.face;
            AvailabilityTypeName = session.availabilityTypeName;
            Game = session.game;
            // The transport carries a wallet, not a currency, so the code is looked up in session
            // data by the wallet's base GUID.
            CurrencyCode = SessionData.GetWalletCurrencyCode(session.wallet.GetBaseGUID());
            GameTable = session.gameTable;
            RoomName = session.roomName;
            RoundsCount = session.roundsCount;
            // The raw short id is wrapped in ShortId; its column is tied to the
            // FeatureKeys.SHORT_ID feature by the attribute below.
            PlayerShortId = new ShortId(session.playerShortId);
            // The link carries the gamer object itself and shows the gamer's login as its text.
            PlayerLogin = new GamerExplorerLink(gamer, gamer.Login);
            PlayerNickname = gamer.Nickname;
            InitialBalance = session.initialBalance.GetMoney();
            BuyIn = session.buyIn.GetMoney();
            Bets = session.bets.GetMoney();
            Payouts = session.payouts.GetMoney();
            // Payout and GainLossPercent are the "%" columns: they are cast to decimal rather than
            // converted to Money, and so they use the DOUBLE_6_2 mask instead of the money mask.
            Payout = (decimal)session.payout;
            ClosingBalance = session.closingBalance.GetMoney();
            GainLossAmount = session.gainLossAmount.GetMoney();
            GainLossPercent = (decimal)session.gainLossPercent;
            JackpotFee = session.jackpotFee.GetMoney();
            Comppoints = session.comppoints;
            Comment = session.comment;
            // Each array is flattened by Join: null stays null, an empty array becomes an empty
            // string, and {"a", "b"} becomes "a, b".
            IpAddresses = Join(session.ipAddresses);
            LoginDeviceIds = Join(session.loginDeviceIds);
            Clients = Join(session.clients);
            OperatingSystems = Join(session.operatingSystems);
        }

        /// <summary>
        /// Every column below is get-only and set once by the constructor; DisplayText gives its
        /// caption, and all of them carry CommonCategory.
        /// </summary>
        [CommonCategory]
        [DisplayText("Session ID")]
        public long GameSessionId { get; }

        [CommonCategory]
        [DisplayText("Start date")]
        public DateTime StartDate { get; }

        /// <summary>
        /// Nullable, unlike StartDate, so a session row can have no end date.
        /// </summary>
        [CommonCategory]
        [DisplayText("End date")]
        public DateTime? EndDate { get; }

        [CommonCategory]
        [DisplayText("Face")]
        public string Face { get; }

        [CommonCategory]
        [DisplayText("Availability")]
        public string AvailabilityTypeName { get; }

        [CommonCategory]
        [DisplayText("Game")]
        public string Game { get; }

        /// <summary>
        /// RowCurrencyColumn marks this as the row's currency column; it holds the code found from
        /// the wallet.
        /// </summary>
        [CommonCategory]
        [DisplayText("Currency")]
        [RowCurrencyColumn]
        public string CurrencyCode { get; }

        [CommonCategory]
        [DisplayText("Table")]
        public string GameTable { get; }

        [CommonCategory]
        [DisplayText("Room")]
        public string RoomName { get; }

        [CommonCategory]
        [DisplayText("Rounds")]
        public int RoundsCount { get; }

        [CommonCategory]
        [DisplayText("Short ID")]
        [Feature(FeatureKeys.SHORT_ID)]
        public ShortId PlayerShortId { get; }

        [CommonCategory]
        [DisplayText("Player")]
        [ShowLinkButton]
        public GamerExplorerLink PlayerLogin { get; }

        [CommonCategory]
        [DisplayText("Nickname")]
        public string PlayerNickname { get; }

        [CommonCategory]
        [DisplayText("Initial balance")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money InitialBalance { get; }

        [CommonCategory]
        [DisplayText("Buy-in")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money BuyIn { get; }

        [CommonCategory]
        [DisplayText("Bets")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money Bets { get; }

        [CommonCategory]
        [DisplayText("Payouts")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money Payouts { get; }

        [CommonCategory]
        [DisplayText("Payout %")]
        [EditMaskString(EditMaskKeys.DOUBLE_6_2)]
        public decimal Payout { get; }

        [CommonCategory]
        [DisplayText("Closing balance")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money ClosingBalance { get; }

        [CommonCategory]
        [DisplayText("Gain/Loss amount")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money GainLossAmount { get; }

        [CommonCategory]
        [DisplayText("Gain/Loss %")]
        [EditMaskString(EditMaskKeys.DOUBLE_6_2)]
        public decimal GainLossPercent { get; }

        [CommonCategory]
        [DisplayText("Jackpot fee")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money JackpotFee { get; }

        [CommonCategory]
        [DisplayText("Comp points")]
        public decimal Comppoints { get; }

        [CommonCategory]
        [DisplayText("Comment")]
        public string Comment { get; }

        /// <summary>
        /// The four list columns from here on are hidden by default; each holds the comma-separated
        /// text produced by Join.
        /// </summary>
        [CommonCategory]
        [DisplayText("IP addresses")]
        [DefaultHidden]
        public string IpAddresses { get; }

        [CommonCategory]
        [DisplayText("Login devices")]
        [DefaultHidden]
        public string LoginDeviceIds { get; }

        [CommonCategory]
        [DisplayText("Clients")]
        [DefaultHidden]
        public string Clients { get; }

        [CommonCategory]
        [DisplayText("Operating systems")]
        [DefaultHidden]
        public string OperatingSystems { get; }

        /// <summary>
        /// nameof keeps this value in step if PlayerLogin is renamed.
        /// </summary>
        public override string DefaultExplorer => nameof(PlayerLogin);

        public override string GetCaption()
        {
            return "Game sessions";
        }

        /// <summary>
        /// Shared by the four list columns; a null array yields null rather than an empty string,
        /// so "no data" and "empty list" stay distinct.
        /// </summary>
        private static string Join(string[] values)
        {
            return values == null ? null : string.Join(", ", values);
        }
    }
}

// The game sessions rows import this namespace; nothing of it is used by them.
namespace Com.Torsatra.ServiceManager.General.Languages
{
}
