/*
 * Maps casino game settings between transport-layer objects and the report model in both
 * directions. CreateAsync reads a TCasinoGameSettings and uses the per-server SessionDataCache to
 * resolve its category name and each wallet's currency. It builds every parameter group through
 * the private Create overloads (group, then autoplay, then limit) and awaits the image conversion
 * before it constructs CasinoGameSettings. ConvertToTransport walks the same tree back down into
 * TSet* objects and fills in defaults where the model holds nulls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.Transport
{
    public static class CasinoGameSettingsExtensions
    {
        public static async Task<CasinoGameSettings> CreateAsync(this TCasinoGameSettings settings, IServer server)
        {
            var gameId = settings.guid.GetBaseGUID();
            var sessionDataCache = SessionDataCache.Instance[server];
            var categoryId = TLConverterBase.GetBaseGUID(settings.category);
            var category = sessionDataCache.GamesConfig.GameFilterCategories[categoryId].Name;
            // Sets the wallet display order: external wallets come first, because
            // OrderByDescending puts true before false, and the rest follow by name. For example,
            // an external "Zeta", an internal "Beta" and an internal "Alpha" give Zeta, Alpha,
            // Beta.
            var sortedWallets = sessionDataCache
                .GetWalletTypes(WalletAttributes.All)
                .OrderByDescending(pair => pair.Value.WalletAttribute.HasFlag(WalletAttribute.External))
                .ThenBy(pair => pair.Value.Name)
                .Select(pair => pair.Key)
                .ToList();

            // Parameter groups follow that wallet order. A wallet that is not in the cache list
            // gets IndexOf -1 and sorts before all the others. OrderBy is stable, so groups that
            // share a wallet keep their transport order.
            var parameters = settings.parameters.Select(param => param.Create(server)).OrderBy(item => sortedWallets.IndexOf(item.WalletType)).ToList();

            // The image is resolved only after the parameters are built, and only its Bytes are
            // kept.
            var image = (await settings.image.CreateAsync(server)).Bytes;
            return new CasinoGameSettings(gameId, image, parameters, settings.name, category, settings.face);
        }

        /// <summary>
        /// Builds one parameter group. The currency is looked up per wallet in the cache, not read
        /// from the transport object. A null autoplay or payoutPercent leaves the matching fields
        /// null.
        /// </summary>
        private static CasinoGameSettingsParameter Create(this TCasinoGameSettingsParameterGroup parameterGroup, IServer server)
        {
            var walletId = parameterGroup.walletType.GetBaseGUID();
            var currency = SessionDataCache.Instance[server].GetWalletCurrencyCode(walletId);

            var parameter = new CasinoGameSettingsParameter
            {
                Autoplay = parameterGroup.autoplay?.Create(),
                DoubleUp = parameterGroup.doubleUp,
                MinimumReelSpinTime = parameterGroup.minimumReelSpinTime,
                AvailablePayoutPercent = parameterGroup.payoutPercent?.availableValues,
                PayoutPercent = parameterGroup.payoutPercent?.value,
                WalletType = walletId,
                CurrencyCode = currency
            };

            return parameter;
        }

        private static CasinoAutoplayParameters Create(this TCasinoAutoplayParameters autoplayParameters)
        {
            // Null limits and a null maximumSpins array stay null; otherwise maximumSpins is
            // copied into a new list.
            var parameters = new CasinoAutoplayParameters
            {
                Enabled = autoplayParameters.enabled,
                MaximumSpins = autoplayParameters.maximumSpins?.ToList(),
                SingleWinLimits = autoplayParameters.singleWinLimits?.Create(),
                TotalLossLimits = autoplayParameters.totalLossLimits?.Create()
            };

            return parameters;
        }

        private static CasinoAutoplayLimit Create(this TCasinoAutoplayLimit autoplayLimit)
        {
            // A null limits array stays null; otherwise it is copied into a new list.
            var limitSettings = new CasinoAutoplayLimit(autoplayLimit.enabled, autoplayLimit.limits?.ToList());
            return limitSettings;
        }

        /// <summary>
        /// Only the id, the image and the parameter groups are written; the name, category and face
        /// are not.
        /// </summary>
        public static TSetCasinoGameSettings ConvertToTransport(this CasinoGameSettings settings)
        {
            var transport = new TSetCasinoGameSettings()
            {
                guid = TLConverter.PrepareGuid(settings.Id),
                image = settings.Image,
                parameters = settings.Parameters.Select(parameter => parameter.ConvertToTransport()).ToArray()
            };

            return transport;
        }

        private static TSetCasinoGameSettingsParameterGroup ConvertToTransport(this CasinoGameSettingsParameter parameter)
        {
            // A null DoubleUp, PayoutPercent or MinimumReelSpinTime becomes false, 0 or 0, so a
            // group that never had a payout percent is sent as 0. AvailablePayoutPercent and
            // CurrencyCode are not written.
            var transport = new TSetCasinoGameSettingsParameterGroup()
            {
                autoplayParameters = parameter.Autoplay.ConvertToTransport(),
                doubleUp = parameter.DoubleUp ?? false,
                payoutPercent = parameter.PayoutPercent ?? 0,
                walletType = TLConverter.PrepareGuid(parameter.WalletType),
                minimumReelSpinTime = parameter.MinimumReelSpinTime ?? 0
            };
            return transport;
        }

        private static TCasinoAutoplayParameters ConvertToTransport(this CasinoAutoplayParameters autoplayParameters)
        {
            // Because this is an extension method, it is still reached when Autoplay is null, and
            // it then returns null instead of throwing.
            if (autoplayParameters == null)
                return null;
            var transport = new TCasinoAutoplayParameters
            {
                enabled = autoplayParameters.Enabled,
                maximumSpins = autoplayParameters.MaximumSpins?.ToArray(),
                singleWinLimits = autoplayParameters.SingleWinLimits?.ConvertToTransport(),
                totalLossLimits = autoplayParameters.TotalLossLimits?.ConvertToTransport()
            };

            return transport;
        }

        /// <summary>
        /// A null Limits stays null; otherwise it is copied into a new array.
        /// </summary>
        private static TCasinoAutoplayLimit ConvertToTransport(this CasinoAutoplayLimit autoplayLimit)
        {
            var transport = new TCasinoAutoplayLimit
            {
                enabled = autoplayLimit.Enabled,
                limits = autoplayLimit.Limits?.ToArray()
            };

            return transport;
        }
    }
}
