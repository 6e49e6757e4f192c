/*
 * Turns one casino game table's transport record of configuration and statistics into a read-only
 * row for the games list. The constructor looks up the game by name in the session's game
 * configuration and takes the filter category from it. It converts the money and decimal fields
 * and resolves the wallet's currency code from session data. Attributes on the properties supply
 * display text, edit masks and categories, and GetOrderProperties sets the column order. A
 * separate descriptor gives the Image property its own view.
 */
using System.Linq;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games {
    /// <summary>
    /// Casino games report
    /// </summary>
    [ClassVersion("1.13")]
    internal class CasinoGamesReport: BLReportBase {
        /// <summary>
        /// This is the game found by name in the constructor. GameName reads from it, and it also
        /// supplies the filter category.
        /// </summary>
        private readonly BLBaseGame game;
        /// <summary>
        /// The raw count is kept so SessionsCount can build a link value, which is active only when
        /// the count is nonzero.
        /// </summary>
        private readonly int sessionsCount;
        public BLBaseGUID Wallet { get; }
        public string GameName => game.Name;

        /// <summary>
        /// Creates report from transport object
        /// </summary>
        public CasinoGamesReport(TCasinoGameConfigAndStats transport, IServer server) : base(transport, server) {
            // The game name from the transport is the key into the session's casino games
            // dictionary. Category at the end of the constructor depends on this lookup.
            game = SessionData.GamesConfig.CasinoGamesDictionary[transport.gameName];

            Caption = transport.tableName;
            Bet = transport.bet.GetMoney();
            GainLossAmount = transport.gainLossAmount.GetMoney();
            GameBank = transport.gameBank.GetMoney();
            RealPayoutPercent = transport.realPayoutPercent.GetDecimal();
            sessionsCount = transport.sessionsCount;
            Win = transport.win.GetMoney();
            JPWin = transport.jackpotWin.GetMoney();
            // PayoutPercent stays null when the transport says no payout percent is used.
            // Otherwise the fraction is scaled to percent and formatted with one decimal under the
            // current culture, for example 0.965 becomes "96.5".
            if (transport.usePayoutPercent)
                PayoutPercent = (transport.payoutPercent * 100.0).ToString("n1");
            Wallet = transport.wallet.GetBaseGUID();
            // The currency code comes from session data for the wallet, not from the transport.
            CurrencyCode = SessionData.GetWalletCurrencyCode(Wallet);
            // A null or empty face is shown as "All". Any other face passes through PrepareString.
            Face = string.IsNullOrEmpty(transport.face) ? "All" : transport.face.PrepareString();
            // The image is converted from its file storage transport form, and the converter is
            // given the server.
            Image = FileStorageItemTransportConverter.ToImageData(transport.image, server);
            var categories = SessionData.GamesConfig.GameFilterCategories;
            // The category name is found by indexing the session's filter categories with the
            // game's FilterCategory value.
            Category = categories[game.FilterCategory].Name;
        }

        /// <summary>
        /// Parameterless constructor for derived types. It sets none of the fields or properties.
        /// </summary>
        protected CasinoGamesReport() { }

        /// <summary>
        /// Bet amount
        /// </summary>
        [CommonCategory]
        [DisplayText("Bet")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money Bet { get; }

        /// <summary>
        /// Gain amount
        /// </summary>
        [CommonCategory]
        [DisplayText("Gain/Loss amount")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money GainLossAmount { get; }

        /// <summary>
        /// Game bank amount
        /// </summary>
        [CommonCategory]
        [DisplayText("Game bank")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        [FeatureNot(FeatureKeys.CASINO_GAMES_NATURAL)]
        public Money GameBank { get; }

        /// <summary>
        /// Image of game
        /// </summary>
        [CommonCategory]
        [DisplayText("Image")]
        public ImageData Image { get; }

        /// <summary>
        /// Game caption
        /// </summary>
        [CommonCategory]
        [DisplayText("Game name")]
        public string Caption { get; }

        /// <summary>
        /// Category
        /// </summary>
        [CommonCategory]
        [DisplayText("Category")]
        public string Category { get; }

        /// <summary>
        /// Faces
        /// </summary>
        [CommonCategory]
        [DisplayText("Faces")]
        public string Face { get; }

        /// <summary>
        /// Payout percent
        /// </summary>
        [CommonCategory]
        [DisplayText("Payout %")]
        public string PayoutPercent { get; }

        /// <summary>
        /// RealPayout percent
        /// </summary>
        [CommonCategory]
        [DisplayText("Real payout %")]
        [EditMaskString(EditMaskKeys.DOUBLE_6_2)]
        public decimal RealPayoutPercent { get; }

        /// <summary>
        /// Sessions count
        /// </summary>
        [CommonCategory]
        [DisplayText("Sessions")]
        [ShowLinkButton("GO_TO_SESSION")]
        public LinkValue SessionsCount => new LinkValue(sessionsCount, sessionsCount != 0);

        /// <summary>
        /// Win amount
        /// </summary>
        [CommonCategory]
        [DisplayText("Win")]
        [EditMaskString(EditMaskKeys.MONEY_MONEY)]
        public Money Win { get; }

        /// <summary>
        /// JP Win amount
        /// </summary>
        [CommonCategory]
        [DisplayText("JP win")]
        public Money JPWin { get; }

        /// <summary>
        /// Currency code
        /// </summary>
        [CommonCategory]
        [DisplayText("Currency")]
        [RowCurrencyColumn]
        public string CurrencyCode { get; }

        /// <summary>
        /// The title is fixed and does not depend on the row data.
        /// </summary>
        public override string GetCaption() {
            return "Games List";
        }

        /// <summary>
        /// Column order is given as property names in strings, so renaming a property means
        /// updating this list. Image comes first and RealPayoutPercent comes last.
        /// </summary>
        public override string[] GetOrderProperties() {
            return new[] {
                "Image",
                "Caption",
                "Category",
                "Face",
                "CurrencyCode",
                "SessionsCount",
                "PayoutPercent",
                "GameBank",
                "Bet",
                "Win",
                "JPWin",
                "GainLossAmount",
                "RealPayoutPercent"
            };
        }
    }

    /// <summary>
    /// Supplies property-level customization for the report type. Only the Image property is given
    /// the game image content descriptor.
    /// </summary>
    internal class CasinoGamesReportPropertiesDescriptor : Base.Property.ReportObjectPropertiesDescriptor<CasinoGamesReport> {

        public override void Configure() {
            SetPropertyDescriptor(
                report => report.Image,
                new View.GameImageContentPropertiesDescriptor()
            );
        }
    }
}
