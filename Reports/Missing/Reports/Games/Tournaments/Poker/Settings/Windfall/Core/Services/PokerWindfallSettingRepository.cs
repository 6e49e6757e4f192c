/*
 * Declares the transport shapes for a windfall setting and its deal-making part, and saves a
 * setting by mapping it into them, sending it and mapping the server's reply back. The two
 * mappings mirror each other field for field, so a new field must be added on both sides and in
 * TDealMakingSettings.
 */
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// Carried inside TPokerWindfallSetting. An all-default instance means every flag is false and
    /// every number is zero.
    /// </summary>
    public class TDealMakingSettings
    {
        public bool enabled;

        public bool icm;

        public bool equal;

        public bool byPlaces;

        public int makeDealTimeoutMinutes;

        public int proposedDealTimeoutSeconds;

        public decimal minPrizePoolBuyInRatio;
    }

    public class TPokerWindfallSetting : TBaseObject
    {
        public string name;

        public bool flipout;

        public bool forcedShowdown;

        public TDealMakingSettings dealMaking;
    }
}

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services
{
    internal static class PokerWindfallMethodIds
    {
        public static readonly MethodId SET_POKER_WINDFALL_SETTING = new MethodId(nameof(SET_POKER_WINDFALL_SETTING), "Set poker windfall setting");
    }

    /// <summary>
    /// Saves a poker windfall setting; the server answers with the setting as it keeps it.
    /// </summary>
    internal class PokerWindfallSettingRepository : BaseRepository
    {
        public PokerWindfallSettingRepository(IServer server) : base(server)
        {
        }

        public async Task<CallResult<PokerWindfallSetting>> Set(PokerWindfallSetting setting)
        {
            // DealMakingSettings must not be null, since each of its members is read below.
            var deal = setting.DealMakingSettings;
            var transport = new TPokerWindfallSetting
            {
                guid = setting.Id?.PrepareGuid(),
                name = setting.Name,
                flipout = setting.Flipout,
                forcedShowdown = setting.ForcedShowdown,
                dealMaking = new TDealMakingSettings
                {
                    enabled = deal.Enabled, icm = deal.Icm, equal = deal.Equal, byPlaces = deal.ByPlaces, makeDealTimeoutMinutes = deal.MakeDealTimeoutMinutes,
                    proposedDealTimeoutSeconds = deal.ProposedDealTimeoutSeconds, minPrizePoolBuyInRatio = deal.MinPrizePoolBuyInRatio
                }
            };
            // Sends the transport as the call's single argument.
            var result = await SimplifiedServiceCall.AsyncCallTask(PokerWindfallMethodIds.SET_POKER_WINDFALL_SETTING, server, transport);
            // The first TPokerWindfallSetting in the reply is taken, and any further ones are
            // ignored.
            var saved = result.Objects.OfType<TPokerWindfallSetting>().FirstOrDefault();
            // The caller gets Empty unless the call loaded and the reply held a setting. Otherwise
            // it gets a new object built from the reply, not the one passed in.
            return result.IsLoaded && saved != null ? new CallResult<PokerWindfallSetting>(Create(saved)) : CallResult<PokerWindfallSetting>.Empty;
        }

        private static PokerWindfallSetting Create(TPokerWindfallSetting transport)
        {
            // A reply without deal-making data yields default settings, with deal-making disabled
            // and both timeouts at zero.
            var deal = transport.dealMaking ?? new TDealMakingSettings();
            return new PokerWindfallSetting
            {
                Id = transport.guid.GetBaseGUID(),
                Name = transport.name,
                Flipout = transport.flipout,
                ForcedShowdown = transport.forcedShowdown,
                DealMakingSettings = new BLDealMakingSettings
                {
                    Enabled = deal.enabled, Icm = deal.icm, Equal = deal.equal, ByPlaces = deal.byPlaces, MakeDealTimeoutMinutes = deal.makeDealTimeoutMinutes,
                    ProposedDealTimeoutSeconds = deal.proposedDealTimeoutSeconds, MinPrizePoolBuyInRatio = deal.minPrizePoolBuyInRatio
                }
            };
        }
    }
}
