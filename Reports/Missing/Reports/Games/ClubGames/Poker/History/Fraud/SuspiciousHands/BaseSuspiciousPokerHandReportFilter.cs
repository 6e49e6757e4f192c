/*
 * Defines the filter shared by the suspicious poker hand reports and the selector for its
 * suspicions. Each property appears in the filter form through its attributes. GetTransport turns
 * the values into a TSuspiciousPokerHandFilter through InitFilter: the inherited fields are filled
 * first, then this class copies the period, game types, stake, wallets, seats, loss, rake and
 * suspicion ids. A subclass overrides InitFilter, calls this version and then adds its own fields
 * to the same object. PlayerHandAttributesSelector offers only the suspicions that have an id in
 * the server's constants.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.UploadFilter;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Constants;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Common.HandAttribute;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands
{
    /// <summary>
    /// Filter of the suspicious hands: the period, game types, high stakes, wallets, seats of the
    /// table, the hero's least loss, the least rake and the suspicions (nothing set lets all
    /// through); its transport is a TSuspiciousPokerHandFilter that each subclass fills further in
    /// InitFilter.
    /// </summary>
    [Serializable]
    internal abstract class BaseSuspiciousPokerHandReportFilter : BLReportBaseFilter
    {
        /// <summary>
        /// Starts as an empty range rather than null. The ?. in InitFilter still allows it to be
        /// set to null, which leaves both from and to null.
        /// </summary>
        private BLDateTimeRange datePeriod = new BLDateTimeRange();

        /// <summary>
        /// Game, Wallets and the suspicions are null until chosen; InitFilter passes them to
        /// TLConverter.PrepareGUIDArray as they are.
        /// </summary>
        private ListSelector game;

        /// <summary>
        /// Unlike the nullable fields, highStake is always sent, false included.
        /// </summary>
        private bool highStake;

        private ListSelector wallets;

        /// <summary>
        /// Seats, loss and rake stay null when unset and are copied to the transport as null.
        /// </summary>
        private int? seats;

        private decimal? loss;

        private decimal? rake;

        private PlayerHandAttributesSelector suspiciousPokerHandAttributes;

        protected BaseSuspiciousPokerHandReportFilter()
        {
        }

        protected BaseSuspiciousPokerHandReportFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Deserialization constructor; it only forwards to the base and restores none of the
        /// fields declared here.
        /// </summary>
        protected BaseSuspiciousPokerHandReportFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        [FilterCategory]
        [DisplayText("Date")]
        public BLDateTimeRange DatePeriod
        {
            get { return datePeriod; }
            set { datePeriod = value; }
        }

        [FilterCategory]
        [DisplayText("Game")]
        [DictionarySelector("DYID_POKER_GAME_TYPES", false)]
        public ListSelector Game
        {
            get { return game; }
            set { game = value; }
        }

        [FilterCategory]
        [DisplayText("High stake")]
        [DescriptionText(PokerConsts.HIGH_STAKE_FILTER_DESCRIPTION)]
        public bool HighStake
        {
            get { return highStake; }
            set { highStake = value; }
        }

        [FilterCategory]
        [DisplayText("Wallets")]
        [DictionarySelector("DYID_WALLET_TYPES", false)]
        public ListSelector Wallets
        {
            get { return wallets; }
            set { wallets = value; }
        }

        [FilterCategory]
        [DisplayText("Seats")]
        public int? Seats
        {
            get { return seats; }
            set { seats = value; }
        }

        [FilterCategory]
        [DisplayText("Loss at least")]
        public decimal? Loss
        {
            get { return loss; }
            set { loss = value; }
        }

        [FilterCategory]
        [DisplayText("Rake at least")]
        public decimal? Rake
        {
            get { return rake; }
            set { rake = value; }
        }

        [FilterCategory]
        [DisplayText("Suspicions")]
        public PlayerHandAttributesSelector SuspiciousPokerHandAttributes
        {
            get { return suspiciousPokerHandAttributes; }
            set { suspiciousPokerHandAttributes = value; }
        }

        /// <summary>
        /// Always starts from a fresh TSuspiciousPokerHandFilter, and the virtual InitFilter call
        /// runs the most derived override on it.
        /// </summary>
        public override object GetTransport()
        {
            return InitFilter(new TSuspiciousPokerHandFilter());
        }

        /// <summary>
        /// Declared new virtual, so it hides the base InitFilter: only code working through this
        /// class or below, such as GetTransport, reaches it and its overrides. base.InitFilter
        /// still fills the inherited fields. The cast requires a TSuspiciousPokerHandFilter or a
        /// derived type; any other filter throws InvalidCastException.
        /// </summary>
        protected new virtual TBaseFilter InitFilter(TBaseFilter baseFilter)
        {
            var filter = (TSuspiciousPokerHandFilter)baseFilter;

            base.InitFilter(baseFilter);
            filter.from = DatePeriod?.From;
            filter.to = DatePeriod?.To;
            filter.gameTypes = TLConverter.PrepareGUIDArray(Game);
            filter.highStake = HighStake;
            filter.wallets = TLConverter.PrepareGUIDArray(Wallets);
            filter.seats = Seats;
            filter.loss = Loss;
            filter.rake = Rake;
            filter.attributes = TLConverter.PrepareGUIDArray(SuspiciousPokerHandAttributes);
            return baseFilter;
        }

        /// <summary>
        /// An uploaded list is sent by its id, else the mask; nothing set leaves both empty.
        /// </summary>
        protected static void SetUploadFilterData<T>(UploadFilterData<T> data, TUploadFilter target)
        {
            // Null data gives a null filterId and a null mask. Loaded data with an id gives that
            // id and a null mask. Data that is not loaded gives its FilterId, if any, together
            // with Value's text as the mask; a null Value gives a null mask.
            target.filterId = data?.FilterId?.PrepareGuid();
            target.mask = data == null || data.FilterLoaded ? null : data.Value?.ToString();
        }
    }

    /// <summary>
    /// A choice of the suspicions a hand is flagged with, of those the server has ids for.
    /// </summary>
    [Serializable]
    internal class PlayerHandAttributesSelector : ListSelector
    {
        public PlayerHandAttributesSelector(SelectorParameters parameters)
            : base(parameters)
        {
            // Uses the same server id table that SuspiciousPokerHandReport uses to read a hand's
            // attributes, so the ids chosen here match the ids reported back.
            var converter = new PlayerHandAttributeTypeEnumConverter(new SessionContext(parameters.Server).Constants.PlayerHandAttributeTypeIds);

            // Each pair whose id is not null becomes an entry keyed by that id and shown by the
            // enum member's name; members without an id are left out. Two members with the same id
            // would make ToDictionary throw ArgumentException.
            Init(converter.Ids.Where(pair => pair.Value != null).ToDictionary(pair => pair.Value, pair => pair.Key.ToString()));
        }
    }
}
