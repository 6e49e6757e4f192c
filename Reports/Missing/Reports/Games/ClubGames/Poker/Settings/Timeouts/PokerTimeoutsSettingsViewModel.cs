/*
 * Edits the common game config. Load fetches the config through the repository, wraps each timeout
 * in a TimeoutSettingViewModel bound to that same config object, and turns the equity fraction
 * into a percent. Save writes every field back into the config and sends it with
 * SetPokerTimeoutSettings. Feature flags are read once in the constructor and decide which values
 * are validated and saved. TimeoutSettingViewModel holds one duration in seconds or minutes and
 * writes it back through its setter delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.TemplatesList;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    /// <summary>
    /// Edits the server's common game config: its timeouts and delays in seconds (the kick from
    /// boost in minutes), the all-in cashout equity, the ticket reminder period and the KO
    /// animation; features the server lacks hide their settings.
    /// </summary>
    internal class PokerTimeoutsSettingsViewModel : AsyncValidateSaveViewModel, IAsyncLoadViewModel
    {
        private readonly TimeoutsSettingsRepository repository;
        private decimal? allInCashoutPlayerEquity;
        private int? reminderPeriod;
        /// <summary>
        /// Starts empty, so Validate and Save have a list to walk before Load.
        /// </summary>
        private IReadOnlyList<TimeoutSettingViewModel> timeouts = new TimeoutSettingViewModel[0];
        /// <summary>
        /// Holds the config loaded last. The timeout models write into this same object, so Save
        /// sends their changes with it.
        /// </summary>
        private CommonGameConfig config;

        /// <summary>
        /// The feature flags are read once here and stay fixed for the model's life.
        /// </summary>
        public PokerTimeoutsSettingsViewModel(TimeoutsSettingsRepository repository, MessageTemplateNavigationService templateNavigationService,
            FeaturesService featuresService, SessionContext sessionContext)
        {
            this.repository = repository;
            TemplateNavigationService = templateNavigationService;
            SessionContext = sessionContext;
            IsAllInCashoutEnabled = featuresService.IsEnabled(FeatureKeys.ALL_IN_CASHOUT);
            IsChinesePokerEnabled = featuresService.IsEnabled(FeatureKeys.CHINESE_POKER_RING_GAMES);
            IsReminderEnabled = featuresService.IsEnabled(FeatureKeys.TICKETS, FeatureKeys.EMAIL_NOTIFICATION);
        }

        public MessageTemplateNavigationService TemplateNavigationService { get; }

        public SessionContext SessionContext { get; }

        public bool IsAllInCashoutEnabled { get; }

        public bool IsChinesePokerEnabled { get; }

        public bool IsReminderEnabled { get; }

        public CommonGameConfig Config
        {
            get => config;
            private set => SetPropertyValue(ref config, value);
        }

        public IReadOnlyList<TimeoutSettingViewModel> Timeouts
        {
            get => timeouts;
            private set => SetPropertyValue(ref timeouts, value);
        }

        /// <summary>
        /// Created once with the model; Load fills it and Save writes it back, each only when the
        /// config has that section.
        /// </summary>
        public BustedPlayerAnimationKoTournamentsViewModel BustedPlayerAnimationKoTournaments { get; } = new BustedPlayerAnimationKoTournamentsViewModel();

        /// <summary>
        /// The player's equity for an all-in cashout, in percent.
        /// </summary>
        public decimal? AllInCashoutPlayerEquity
        {
            get => allInCashoutPlayerEquity;
            set => SetPropertyValue(ref allInCashoutPlayerEquity, value);
        }

        public int? ReminderPeriod
        {
            get => reminderPeriod;
            set => SetPropertyValue(ref reminderPeriod, value);
        }

        public async Task Load()
        {
            IsLoading = true;
            var result = await repository.GetPokerTimeoutSettings();
            IsLoading = false;

            // A failed load leaves Config, the timeouts and the other values as they were.
            if (!result.IsLoaded)
            {
                return;
            }

            Config = result.Value;
            Timeouts = TimeoutSettingViewModel.Create(Config, IsChinesePokerEnabled);
            // The config holds a fraction and the page a percent, so 0.25 shows as 25; a null
            // equity stays null.
            AllInCashoutPlayerEquity = Config.AllInCashoutPlayerEquity * 100;
            // Null when the config has no reminder.
            ReminderPeriod = Config.TicketExpirationReminderConfig?.Period;

            // The KO animation model is filled only when the config has that section; otherwise it
            // is left as it was constructed.
            if (Config.BustedPlayerAnimationKoTournaments != null)
            {
                BustedPlayerAnimationKoTournaments.Init(Config.BustedPlayerAnimationKoTournaments);
            }
        }

        public override bool Validate()
        {
            // Each timeout is validated even after one fails, so all their errors show together.
            return Timeouts.Aggregate(base.Validate(), (isValid, timeout) => timeout.Validate() && isValid);
        }

        protected override async Task Save()
        {
            // The timeouts write into Config first, so the config sent below carries them.
            foreach (var timeout in Timeouts)
            {
                timeout.Save();
            }

            if (IsAllInCashoutEnabled)
            {
                // Converts back to a fraction, so 25 becomes 0.25. Without the feature, the loaded
                // value is sent unchanged.
                Config.AllInCashoutPlayerEquity = AllInCashoutPlayerEquity / 100;
            }

            // An empty period keeps the loaded one, and a config without a reminder gets none
            // added.
            if (Config.TicketExpirationReminderConfig != null && ReminderPeriod != null)
            {
                Config.TicketExpirationReminderConfig.Period = ReminderPeriod.Value;
            }

            if (Config.BustedPlayerAnimationKoTournaments != null)
            {
                // Runs only for a config that has the KO animation section, matching Load.
                BustedPlayerAnimationKoTournaments.Save();
            }

            OnSave((await repository.SetPokerTimeoutSettings(Config)).IsLoaded);
        }

        /// <summary>
        /// The equity is a percentage; a reminder the server has needs a period of at least one.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // A null equity passes, because both comparisons with null are false, and the check
            // applies only with all-in cashout enabled. For example, 120 fails, while 0 and 100
            // pass.
            if (propertyName == nameof(AllInCashoutPlayerEquity) && IsAllInCashoutEnabled && (AllInCashoutPlayerEquity < 0 || AllInCashoutPlayerEquity > 100))
            {
                yield return new ValidationError("The equity must be from 0 to 100 percent");
            }

            // !(ReminderPeriod > 0) fails for null, zero and negative values alike, but only when
            // the config has a reminder and the feature is enabled.
            if (propertyName == nameof(ReminderPeriod) && Config?.TicketExpirationReminderConfig != null && IsReminderEnabled && !(ReminderPeriod > 0))
            {
                yield return new ValidationError(Resources.VALUE_MUST_BE_POSITIVE);
            }
        }
    }

    /// <summary>
    /// One timeout or delay of the config, in its unit (seconds, or minutes where the server keeps
    /// minutes); empty leaves it unset, negative is refused.
    /// </summary>
    internal class TimeoutSettingViewModel : BaseValidateViewModel
    {
        /// <summary>
        /// The shared config, which Save changes in place.
        /// </summary>
        private readonly CommonGameConfig config;
        private readonly Action<CommonGameConfig, TimeSpan?> set;
        /// <summary>
        /// One unit as a TimeSpan: a second, or a minute for the boost kick.
        /// </summary>
        private readonly TimeSpan unit;
        private decimal? value;

        private TimeoutSettingViewModel(string caption, CommonGameConfig config, Func<CommonGameConfig, TimeSpan?> get, Action<CommonGameConfig, TimeSpan?> set, bool inMinutes = false)
        {
            Caption = caption;
            Unit = inMinutes ? "min" : "s";
            this.config = config;
            this.set = set;
            unit = inMinutes ? TimeSpan.FromMinutes(1) : TimeSpan.FromSeconds(1);
            // The value shown is the duration divided by the unit, so 90 seconds in minutes shows
            // as 1.5; a null duration shows as empty.
            value = (decimal?)(get(config)?.TotalSeconds / unit.TotalSeconds);
        }

        public string Caption { get; }

        public string Unit { get; }

        public decimal? Value
        {
            get => value;
            set => SetPropertyValue(ref this.value, value);
        }

        /// <summary>
        /// Builds the list in its display order. The two Chinese poker entries are appended last
        /// and only when that feature is on; otherwise they are neither shown nor saved.
        /// </summary>
        public static IReadOnlyList<TimeoutSettingViewModel> Create(CommonGameConfig config, bool withChinesePoker)
        {
            var timeouts = new List<TimeoutSettingViewModel>
            {
                new TimeoutSettingViewModel("Time to buy chips", config, c => c.TimeToBuyChips, (c, v) => c.TimeToBuyChips = v),
                new TimeoutSettingViewModel("Time to post straddle", config, c => c.TimeToPostStraddle, (c, v) => c.TimeToPostStraddle = v),
                new TimeoutSettingViewModel("Time to show or muck pocket cards", config, c => c.TimeToShowMuckPocketCards, (c, v) => c.TimeToShowMuckPocketCards = v),
                new TimeoutSettingViewModel("Show canceled tournaments", config, c => c.TimeoutToShowCanceledTournaments, (c, v) => c.TimeoutToShowCanceledTournaments = v),
                new TimeoutSettingViewModel("Delay before the first hand", config, c => c.DelayBeforeStartingFirstHand, (c, v) => c.DelayBeforeStartingFirstHand = v),
                new TimeoutSettingViewModel("Delay between hands", config, c => c.DelayBetweenHands, (c, v) => c.DelayBetweenHands = v),
                new TimeoutSettingViewModel("Delay after a betting round", config, c => c.DelayAfterBettingRound, (c, v) => c.DelayAfterBettingRound = v),
                new TimeoutSettingViewModel("Delay after a betting round when all go all-in", config, c => c.DelayAfterBettingRoundWhenAllGoAllIn, (c, v) => c.DelayAfterBettingRoundWhenAllGoAllIn = v),
                new TimeoutSettingViewModel("Show the winner's combination", config, c => c.ShowWinnersCombination, (c, v) => c.ShowWinnersCombination = v),
                new TimeoutSettingViewModel("Show the bad beat jackpot animation", config, c => c.ShowBbjAnimation, (c, v) => c.ShowBbjAnimation = v),
                new TimeoutSettingViewModel("Show the KO animation", config, c => c.ShowKoAnimation, (c, v) => c.ShowKoAnimation = v),
                new TimeoutSettingViewModel("Show the bounty jackpot animation", config, c => c.ShowBountyJpAnimation, (c, v) => c.ShowBountyJpAnimation = v),
                new TimeoutSettingViewModel("Buy-in limit period", config, c => c.BuyInLimitPeriod, (c, v) => c.BuyInLimitPeriod = v),
                new TimeoutSettingViewModel("Kick inactive players from a table after", config, c => c.KickInactivePlayersFromTableAfterTime, (c, v) => c.KickInactivePlayersFromTableAfterTime = v),
                new TimeoutSettingViewModel("Kick inactive players from boost after", config, c => c.KickInactivePlayersFromBoostAfterTime, (c, v) => c.KickInactivePlayersFromBoostAfterTime = v, true)
            };

            if (withChinesePoker)
            {
                timeouts.Add(new TimeoutSettingViewModel("Chinese poker: delay between rounds", config, c => c.ChineseDelayBetweenRounds, (c, v) => c.ChineseDelayBetweenRounds = v));
                timeouts.Add(new TimeoutSettingViewModel("Chinese poker: show the winner's combination", config, c => c.ChineseShowWinnerCombination, (c, v) => c.ChineseShowWinnerCombination = v));
            }

            return timeouts;
        }

        /// <summary>
        /// Turns the value back into a duration by multiplying by the unit, so 1.5 in minutes
        /// becomes 90 seconds; an empty value writes null to the config.
        /// </summary>
        public void Save()
        {
            set(config, Value == null ? (TimeSpan?)null : TimeSpan.FromSeconds((double)Value.Value * unit.TotalSeconds));
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // A null value passes, since null < 0 is false, and zero is allowed.
            if (propertyName == nameof(Value) && Value < 0)
            {
                yield return new ValidationError(Resources.VALUE_MUST_BE_POSITIVE);
            }
        }
    }
}
