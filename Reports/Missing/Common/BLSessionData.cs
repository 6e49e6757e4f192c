using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// What the logged-in session of a server says about it: its constants, dictionaries, enabled
    /// features, languages (dictionary DYID_LANGUAGES: code, name), options (constants of group
    /// Options) and wallet types (dictionaries DYID_WALLET_TYPES: name, DYID_WALLET_CURRENCY_CODES,
    /// DYID_WALLET_ATTRIBUTES: WalletAttribute flags as a number).
    /// </summary>
    public class BLSessionData
    {
        private readonly ServerConnect server;
        private readonly IReadOnlyList<TSessionConstant> constants;
        private readonly IReadOnlyList<TDictionary> dictionaries;
        private readonly Dictionary<BLBaseGUID, BLWalletType> walletTypes;
        private readonly Lazy<BLGamesConfig> gamesConfig;

        public BLSessionData(ServerConnect server)
        {
            this.server = server;
            constants = server.Constants;
            dictionaries = server.Dictionaries;
            Constants = new BLConstants(constants);
            Dictionaries = new BLDictionaries(dictionaries);
            Features = new HashSet<FeatureKeys>(server.Features.Select(name => Enum.TryParse(name, out FeatureKeys key) ? key : (FeatureKeys?)null).OfType<FeatureKeys>());
            Languages = Dictionaries.GetDictionary("DYID_LANGUAGES").Select(pair => new Language(new LanguageCode(pair.Key.Value), pair.Value)).ToList();
            Options = new BLOptions(constants.Where(constant => constant.group == "Options").ToDictionary(constant => constant.name, constant => constant.id?.id));

            var codes = Dictionaries.GetDictionary("DYID_WALLET_CURRENCY_CODES");
            var attributes = Dictionaries.GetDictionary("DYID_WALLET_ATTRIBUTES");

            walletTypes = Dictionaries.GetDictionary("DYID_WALLET_TYPES").ToDictionary(pair => pair.Key, pair => new BLWalletType(pair.Key, pair.Value,
                codes.TryGetValue(pair.Key, out var code) ? code : pair.Value,
                attributes.TryGetValue(pair.Key, out var flags) ? (WalletAttribute)int.Parse(flags, CultureInfo.InvariantCulture) : WalletAttribute.None));
            ServerFormatProvider = new ServerFormatProvider(walletTypes);
            AccCoarseningConfig = new BLCoarseningConfig(TimeSpan.FromMinutes(Options.AccCoarseningMinutes));
            gamesConfig = new Lazy<BLGamesConfig>(() => new BLGamesConfig(server.Transport.Call(MethodIdCM.GET_GAMES_CONFIG.Name, new object[0]).Objects.OfType<TGamesConfig>().FirstOrDefault(), Constants.GameMetaTypes));
        }

        public BLConstants Constants { get; }

        public BLDictionaries Dictionaries { get; }

        public ICollection<FeatureKeys> Features { get; }

        /// <summary>
        /// The ids of the server's faces by name (dictionary DYID_FACES).
        /// </summary>
        public IReadOnlyDictionary<string, BLBaseGUID> FacesDictionary => Dictionaries.GetDictionary("DYID_FACES").ToDictionary(pair => pair.Value, pair => pair.Key);

        public IReadOnlyList<Language> Languages { get; }

        public BLOptions Options { get; }

        public ServerFormatProvider ServerFormatProvider { get; }

        /// <summary>
        /// The step in which the server keeps accounting sums (option AccCoarseningMinutes).
        /// </summary>
        public BLCoarseningConfig AccCoarseningConfig { get; }

        /// <summary>
        /// The games config, asked of the server (GET_GAMES_CONFIG) when first read.
        /// </summary>
        public BLGamesConfig GamesConfig => gamesConfig.Value;

        /// <summary>
        /// True while the server's session is the one this data was read from.
        /// </summary>
        public bool IsCurrent
        {
            get { return ReferenceEquals(constants, server.Constants) && ReferenceEquals(dictionaries, server.Dictionaries); }
        }

        public IReadOnlyDictionary<BLBaseGUID, BLWalletType> GetWalletTypes(WalletAttributes attributes)
        {
            return walletTypes.Values.Where(walletType => walletType.Matches(attributes)).ToDictionary(walletType => walletType.Guid);
        }

        public string GetWalletCurrencyCode(BLBaseGUID walletId)
        {
            return ServerFormatProvider.GetWalletCurrencyCode(walletId);
        }
    }

    /// <summary>
    /// Options of the server, by name (each value in the id of its constant); the default language
    /// is English and levels go down to the default level unless the server says otherwise.
    /// </summary>
    public class BLOptions
    {
        public BLOptions(IReadOnlyDictionary<string, string> options)
        {
            DefaultLanguageCode = options.TryGetValue(nameof(DefaultLanguageCode), out var code) ? new LanguageCode(code) : LanguageCode.English;
            DowngradeLevelRule = options.TryGetValue(nameof(DowngradeLevelRule), out var rule) ? (DowngradeLevelRule)Enum.Parse(typeof(DowngradeLevelRule), rule) : DowngradeLevelRule.ToDefaultLevel;
            PlayerEmailConfirmationNewPlayerTemplateId = GetId(options, nameof(PlayerEmailConfirmationNewPlayerTemplateId));
            PlayerEmailConfirmationExistingPlayerTemplateId = GetId(options, nameof(PlayerEmailConfirmationExistingPlayerTemplateId));
            AccCoarseningMinutes = options.TryGetValue(nameof(AccCoarseningMinutes), out var minutes) ? int.Parse(minutes, CultureInfo.InvariantCulture) : 60;
        }

        public LanguageCode DefaultLanguageCode { get; }

        public DowngradeLevelRule DowngradeLevelRule { get; }

        public BLBaseGUID PlayerEmailConfirmationNewPlayerTemplateId { get; }

        public BLBaseGUID PlayerEmailConfirmationExistingPlayerTemplateId { get; }

        public int AccCoarseningMinutes { get; }

        private static BLBaseGUID GetId(IReadOnlyDictionary<string, string> options, string name)
        {
            return options.TryGetValue(name, out var id) ? new BLBaseGUID(id) : null;
        }
    }

    /// <summary>
    /// The server dictionaries (DYID_*): the texts of a set of ids.
    /// </summary>
    public class BLDictionaries
    {
        private readonly IReadOnlyList<TDictionary> dictionaries;

        public BLDictionaries(IReadOnlyList<TDictionary> dictionaries)
        {
            this.dictionaries = dictionaries;
        }

        /// <summary>
        /// The texts by id; empty for a dictionary the server does not have.
        /// </summary>
        public IReadOnlyDictionary<BLBaseGUID, string> GetDictionary(string name)
        {
            var items = dictionaries.FirstOrDefault(dictionary => dictionary.name == name)?.items ?? new TDictionaryItem[0];
            return items.ToDictionary(item => TLConverterBase.GetBaseGUID(item.id), item => item.value);
        }
    }

    /// <summary>
    /// The session data of each server, read again once the server logs in anew.
    /// </summary>
    public class SessionDataCache
    {
        private readonly Dictionary<IServer, BLSessionData> cache = new Dictionary<IServer, BLSessionData>();

        public static SessionDataCache Instance { get; } = new SessionDataCache();

        public BLSessionData this[IServer server]
        {
            get
            {
                lock (cache)
                {
                    if (!cache.TryGetValue(server, out var data) || !data.IsCurrent)
                    {
                        cache[server] = data = new BLSessionData((ServerConnect)server);
                    }

                    return data;
                }
            }
        }
    }
}
