/*
 * Edits one game's settings and sends them through the casino or remote games repository. Load
 * picks the source by Type and id: a casino game's parameters are filtered by wallet and the first
 * is shown, while a remote or external game fills name, external id, image and enabled flag. The
 * editable properties hold only the shown wallet's values: ShowParameters copies them out of a
 * parameter object, and StoreParameters writes them back into it. In create mode (no id) nothing
 * is loaded, and Save creates an external game in the chosen RemoteSystem.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.UploadImageControl;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.View
{
    /// <summary>
    /// Settings of one game: a casino game's parameters for each wallet it is edited for (payout
    /// percent, double-up, reel spin time, autoplay when the game has it), whether a remote game is
    /// enabled, an external game's name and id, and its image (UploadImageViewModel). Without an
    /// id it creates an external game of the chosen remote system.
    /// </summary>
    internal class GameSettingsViewModel : AsyncValidateSaveViewModel, IAsyncLoadViewModel
    {
        /// <summary>
        /// Null in create mode; IsCreateMode tests only this.
        /// </summary>
        private readonly BLBaseGUID id;
        /// <summary>
        /// When set, Load keeps only that wallet type's parameters; when null, it keeps every
        /// wallet type that has any parameters.
        /// </summary>
        private readonly BLBaseGUID wallet;
        /// <summary>
        /// Null from the create-mode constructor, which sets Type to External, so the casino path
        /// never reaches it there.
        /// </summary>
        private readonly CasinoGamesSettingsRepository casinoRepository;
        private readonly RemoteGamesRepository remoteRepository;
        /// <summary>
        /// Stays null unless a casino game was loaded; Save picks the casino path by this, not by
        /// Type, and sends its full Parameters list.
        /// </summary>
        private CasinoGameSettings casinoSettings;
        private IReadOnlyList<CasinoGameSettingsParameter> wallets;
        private CasinoGameSettingsParameter selectedWallet;
        /// <summary>
        /// Null in create mode, or when the load gave no value; Save's last branch then reports
        /// failure without calling the server.
        /// </summary>
        private RemoteGameSettings remoteSettings;
        private string caption;
        private string gameName;
        private string externalGameId;
        private bool enabled;
        private BLRemoteSystemGames remoteSystem;
        private IReadOnlyList<int> payoutPercents;
        private int? payoutPercent;
        private bool? doubleUp;
        private int? minimumReelSpinTime;
        private bool autoplayEnabled;
        private AutoplayItemViewModel maximumSpins;
        private AutoplayLimitItemViewModel singleWinLimits;
        private AutoplayLimitItemViewModel totalLossLimits;

        public GameSettingsViewModel(CasinoGameClientAppearanceType type, BLBaseGUID id, BLBaseGUID wallet, CasinoGamesSettingsRepository casinoRepository, RemoteGamesRepository remoteRepository, string serverUrl)
        {
            // Made before anything else, so both constructors end up with an image view model.
            ImageViewModel = new UploadImageViewModel(serverUrl);
            Type = type;
            this.id = id;
            this.wallet = wallet;
            this.casinoRepository = casinoRepository;
            this.remoteRepository = remoteRepository;
        }

        /// <summary>
        /// A new external game, of the given remote system when there is one.
        /// </summary>
        public GameSettingsViewModel(IReadOnlyList<BLRemoteSystemGames> remoteSystems, BLBaseGUID remoteSystemId, RemoteGamesRepository remoteRepository, string serverUrl)
            : this(CasinoGameClientAppearanceType.External, null, null, null, remoteRepository, serverUrl)
        {
            // The chained call passes a null id, wallet and casino repository, so this instance is
            // always in create mode with Type External; RemoteSystems is set only here and stays
            // null otherwise.
            RemoteSystems = remoteSystems;
            // Matched with Equals on Guid; when no system matches, or remoteSystemId is null, it
            // stays null and the RemoteSystem rule in ValidateProperty reports it.
            RemoteSystem = remoteSystems.FirstOrDefault(system => Equals(system.Guid, remoteSystemId));
            Caption = "Create external game";
        }

        public CasinoGameClientAppearanceType Type { get; }

        public bool IsCreateMode => id == null;

        public IReadOnlyList<BLRemoteSystemGames> RemoteSystems { get; }

        public BLRemoteSystemGames RemoteSystem
        {
            get { return remoteSystem; }
            set { SetPropertyValue(ref remoteSystem, value); }
        }

        public bool IsCasino => Type == CasinoGameClientAppearanceType.Casino;

        public bool IsExternal => Type == CasinoGameClientAppearanceType.External;

        public UploadImageViewModel ImageViewModel { get; }

        /// <summary>
        /// The image as Save sends it: none while unchanged (the server keeps the game's file),
        /// empty bytes once cleared.
        /// </summary>
        private byte[] SentImage => ImageViewModel.ImageChanged ? ImageViewModel.Image ?? new byte[0] : null;

        public string Caption
        {
            get { return caption; }
            private set { SetPropertyValue(ref caption, value); }
        }

        public string GameName
        {
            get { return gameName; }
            set { SetPropertyValue(ref gameName, value); }
        }

        public string ExternalGameId
        {
            get { return externalGameId; }
            set { SetPropertyValue(ref externalGameId, value); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { SetPropertyValue(ref enabled, value); }
        }

        /// <summary>
        /// The given wallet's parameters, or without a wallet those of each wallet the game has
        /// parameters for.
        /// </summary>
        public IReadOnlyList<CasinoGameSettingsParameter> Wallets
        {
            get { return wallets; }
            private set { SetPropertyValue(ref wallets, value); }
        }

        /// <summary>
        /// The wallet whose parameters are shown; choosing another keeps the edits of the one left.
        /// </summary>
        public CasinoGameSettingsParameter SelectedWallet
        {
            get
            {
                return selectedWallet;
            }
            // The order matters: StoreParameters runs while selectedWallet still names the wallet
            // being left, so its edits go there. ShowParameters then fills the fields from the new
            // one. Swapping the steps would write the old edits into the new wallet.
            set
            {
                StoreParameters();
                SetPropertyValue(ref selectedWallet, value);
                ShowParameters();
            }
        }

        public IReadOnlyList<int> PayoutPercents
        {
            get { return payoutPercents; }
            private set { SetPropertyValue(ref payoutPercents, value); }
        }

        public int? PayoutPercent
        {
            get { return payoutPercent; }
            set { SetPropertyValue(ref payoutPercent, value); }
        }

        public bool? DoubleUp
        {
            get { return doubleUp; }
            set { SetPropertyValue(ref doubleUp, value); }
        }

        public int? MinimumReelSpinTime
        {
            get { return minimumReelSpinTime; }
            set { SetPropertyValue(ref minimumReelSpinTime, value); }
        }

        public bool AutoplayEnabled
        {
            get { return autoplayEnabled; }
            set { SetPropertyValue(ref autoplayEnabled, value); }
        }

        public AutoplayItemViewModel MaximumSpins
        {
            get { return maximumSpins; }
            private set { SetPropertyValue(ref maximumSpins, value); }
        }

        public AutoplayLimitItemViewModel SingleWinLimits
        {
            get { return singleWinLimits; }
            private set { SetPropertyValue(ref singleWinLimits, value); }
        }

        public AutoplayLimitItemViewModel TotalLossLimits
        {
            get { return totalLossLimits; }
            private set { SetPropertyValue(ref totalLossLimits, value); }
        }

        public async Task Load()
        {
            IsLoading = true;

            if (IsCasino)
            {
                // If the result has no value, the null-conditional steps below leave caption,
                // image and Wallets null, and the edit fields cleared.
                casinoSettings = (await casinoRepository.GetCasinoGameSettings(id)).Value;
                Caption = casinoSettings?.Name;
                ImageViewModel.Image = casinoSettings?.Image;
                // Example: with wallet null and parameters for wallets A (with values) and B
                // (none), Wallets is [A]; with wallet set to B it is [B] whatever B holds.
                Wallets = casinoSettings?.Parameters.Where(item => wallet == null ? item.HasAnyParams() : Equals(item.WalletType, wallet)).ToList();
                // On the first load selectedWallet is still null, so the setter stores nothing and
                // only shows the first wallet's values.
                SelectedWallet = Wallets?.FirstOrDefault();
            }
            else if (!IsCreateMode)
            {
                // The external endpoint returns ExternalRemoteGameSettings; for other remote games
                // the cast below yields null, and ExternalGameId stays null.
                remoteSettings = IsExternal ? (await remoteRepository.GetExternalRemoteGameSettings(id)).Value : (await remoteRepository.GetRemoteGameSettings(id)).Value;
                Caption = GameName = remoteSettings?.GameName;
                ExternalGameId = (remoteSettings as ExternalRemoteGameSettings)?.ExternalGameId;
                ImageViewModel.Image = remoteSettings?.Image;
                // Nothing loaded reads as disabled.
                Enabled = remoteSettings?.Enable ?? false;
            }

            IsLoading = false;
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // A null value passes: the lifted comparison null < 0 is false.
            if (propertyName == nameof(MinimumReelSpinTime) && MinimumReelSpinTime < 0)
            {
                yield return new ValidationError("Reel spin time can't be negative");
            }

            // The && binds tighter than ||, so for an external game each blank name or id is
            // reported only when that property itself is validated.
            if (IsExternal && (propertyName == nameof(GameName) && string.IsNullOrWhiteSpace(GameName) || propertyName == nameof(ExternalGameId) && string.IsNullOrWhiteSpace(ExternalGameId)))
            {
                yield return new ValidationError("Value can't be empty");
            }

            // Only a new game needs a system; an existing one keeps its own on save.
            if (propertyName == nameof(RemoteSystem) && IsCreateMode && RemoteSystem == null)
            {
                yield return new ValidationError("Choose the remote system");
            }
        }

        private void ShowParameters()
        {
            // A wallet without autoplay leaves the three autoplay item view models null.
            // StoreParameters relies on this by skipping autoplay whenever the wallet's Autoplay
            // is null.
            var autoplay = selectedWallet?.Autoplay;

            PayoutPercents = selectedWallet?.AvailablePayoutPercent;
            PayoutPercent = selectedWallet?.PayoutPercent;
            DoubleUp = selectedWallet?.DoubleUp;
            MinimumReelSpinTime = selectedWallet?.MinimumReelSpinTime;
            AutoplayEnabled = autoplay?.Enabled ?? false;
            MaximumSpins = autoplay == null ? null : new AutoplayItemViewModel(autoplay.MaximumSpins);
            // A missing limit becomes a disabled one with no values, so the item view model always
            // gets a limit to edit.
            SingleWinLimits = autoplay == null ? null : new AutoplayLimitItemViewModel(autoplay.SingleWinLimits ?? new CasinoAutoplayLimit(false, null));
            TotalLossLimits = autoplay == null ? null : new AutoplayLimitItemViewModel(autoplay.TotalLossLimits ?? new CasinoAutoplayLimit(false, null));
        }

        private void StoreParameters()
        {
            // No wallet shown (none loaded, or the filtered list is empty) means there is nothing
            // to write back.
            if (selectedWallet == null)
            {
                return;
            }

            selectedWallet.PayoutPercent = PayoutPercent;
            selectedWallet.DoubleUp = DoubleUp;
            selectedWallet.MinimumReelSpinTime = MinimumReelSpinTime;

            // Only wallets that had autoplay are rebuilt. ShowParameters created the three item
            // view models for exactly these, so they are non-null here. The wallet gets a new
            // parameters object rather than an edited one.
            if (selectedWallet.Autoplay != null)
            {
                selectedWallet.Autoplay = new CasinoAutoplayParameters { Enabled = AutoplayEnabled, MaximumSpins = MaximumSpins.GetValues(), SingleWinLimits = SingleWinLimits.GetLimit(), TotalLossLimits = TotalLossLimits.GetLimit() };
            }
        }

        /// <summary>
        /// A casino game is saved with all its wallets' parameters, the shown wallet's as edited.
        /// </summary>
        protected override async Task Save()
        {
            bool saved;

            if (casinoSettings != null)
            {
                // Writes the shown wallet's edits into casinoSettings.Parameters first; wallets
                // left earlier already hold theirs from the SelectedWallet setter.
                StoreParameters();
                // Sends the whole loaded Parameters list, including wallets that the wallet filter
                // kept out of Wallets, so those go back unchanged.
                saved = await casinoRepository.SetCasinoGameSettings(new CasinoGameSettings(casinoSettings.Id, SentImage, casinoSettings.Parameters));
            }
            else if (IsCreateMode)
            {
                // Dereferences RemoteSystem, so it must be chosen by now; the RemoteSystem
                // validation rule is what reports it when it is missing.
                saved = await remoteRepository.SetExternalRemoteGameSettings(new ExternalRemoteGameSettings(GameName, RemoteSystem.Guid, ExternalGameId, SentImage));
            }
            else if (remoteSettings is ExternalRemoteGameSettings external)
            {
                // Keeps the loaded id and remote system; name, external id, image and enabled flag
                // come from the edited fields.
                saved = await remoteRepository.SetExternalRemoteGameSettings(new ExternalRemoteGameSettings(external.Id, GameName, external.RemoteSystemId, ExternalGameId, SentImage, Enabled));
            }
            else
            {
                // Example: a casino game whose load gave no value has casinoSettings and
                // remoteSettings both null, so it ends here with saved false and no call.
                saved = remoteSettings != null && await remoteRepository.SetRemoteGameSettings(new RemoteGameSettings(remoteSettings.Id, SentImage, Enabled));
            }

            // Every branch ends here with its outcome.
            OnSave(saved);
        }
    }
}
