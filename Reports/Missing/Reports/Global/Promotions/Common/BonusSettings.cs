using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common
{
    /// <summary>
    /// One bonus setting, known by its type (an id of the BonusSettingTypes constants), with its
    /// amount; equal by both.
    /// </summary>
    public class BLBaseBonusSetting : ITransportable<TAbstractBonusSetting>
    {
        private readonly TAbstractBonusSetting transport;

        public BLBaseBonusSetting(TAbstractBonusSetting transport, IServer server)
        {
            this.transport = transport;
            Type = transport.type.GetBaseGUID();
            Amount = transport.amount;
        }

        public BLBaseBonusSetting(BLBaseGUID type, decimal amount)
        {
            Type = type;
            Amount = amount;
        }

        public BLBaseGUID Type { get; }

        public decimal Amount { get; }

        /// <summary>
        /// A setting read from the server goes back as it came.
        /// </summary>
        public TAbstractBonusSetting CreateTransport()
        {
            return transport ?? new TAbstractBonusSetting { type = Type.PrepareGuid(), amount = Amount };
        }

        public BLBaseBonusSetting Clone()
        {
            return new BLBaseBonusSetting(Type, Amount);
        }

        public override bool Equals(object obj)
        {
            return obj is BLBaseBonusSetting other && Equals(other.Type, Type) && other.Amount == Amount;
        }

        public override int GetHashCode()
        {
            return Amount.GetHashCode();
        }
    }

    public static class BonusSettingsTransportConverter
    {
        /// <summary>
        /// A missing array gives an empty list.
        /// </summary>
        public static List<BLBaseBonusSetting> GetSettings(TAbstractBonusSetting[] settings, IServer server)
        {
            return (settings ?? new TAbstractBonusSetting[0]).Select(setting => new BLBaseBonusSetting(setting, server)).ToList();
        }
    }

    /// <summary>
    /// Bonus settings being edited, the bonus types offered for them (with their names) and the
    /// control's callback for the end of loading.
    /// </summary>
    public class BonusSettingsBean
    {
        public Action<bool> OnLoad;

        public List<BLBaseBonusSetting> BonusSettings { get; private set; } = new List<BLBaseBonusSetting>();

        public IReadOnlyDictionary<BLBaseGUID, string> BonusTypes { get; set; } = new Dictionary<BLBaseGUID, string>();

        public void SetBonusSettings(IEnumerable<BLBaseBonusSetting> settings)
        {
            BonusSettings = settings.ToList();
        }

        /// <summary>
        /// Takes the given list itself (which must be a List) so that edits land in its owner.
        /// </summary>
        public void ReplaceBonusSettingsHack(IReadOnlyList<BLBaseBonusSetting> settings)
        {
            BonusSettings = (List<BLBaseBonusSetting>)settings;
        }
    }

    /// <summary>
    /// Prepares a bean for editing single bonus settings of the given types: names each type by its
    /// BonusSettingTypes constant.
    /// </summary>
    public class SingleBonusSettingsActionLogic
    {
        private readonly BonusSettingsBean bean;
        private readonly IReadOnlyList<BLBaseGUID> bonusTypes;
        private readonly IServer server;

        public SingleBonusSettingsActionLogic(BonusSettingsBean bean, IReadOnlyList<BLBaseGUID> bonusTypes, IServer server)
        {
            this.bean = bean;
            this.bonusTypes = bonusTypes;
            this.server = server;
        }

        public Action<bool> AfterLoadData { get; set; }

        /// <summary>
        /// Types the server has no id for are left out.
        /// </summary>
        public Task CallAsync(IReadOnlyList<BLBaseBonusSetting> settings)
        {
            var types = SessionDataCache.Instance[server].Constants.BonusSettingTypes;

            bean.BonusTypes = types.GetType().GetProperties().Select(type => (id: (BLBaseGUID)type.GetValue(types), type.Name))
                .Where(type => type.id != null && bonusTypes.Contains(type.id)).ToDictionary(type => type.id, type => type.Name);
            AfterLoadData?.Invoke(true);

            return Task.CompletedTask;
        }
    }
}
