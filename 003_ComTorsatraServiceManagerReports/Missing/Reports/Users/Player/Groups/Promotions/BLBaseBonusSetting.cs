using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common
{
    /// <summary>
    /// A bonus to give: its type (a DYID_BONUS_SETTING_TYPES id) and amount; equal by both.
    /// </summary>
    public class BLBaseBonusSetting : ITransportable<TAbstractBonusSetting>
    {
        public BLBaseBonusSetting(BLBaseGUID type, decimal amount)
        {
            Type = type;
            Amount = amount;
        }

        public BLBaseGUID Type { get; }

        public decimal Amount { get; }

        public TAbstractBonusSetting CreateTransport()
        {
            return new TAbstractBonusSetting { type = Type.PrepareGuid(), amount = Amount };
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
        public static IReadOnlyList<BLBaseBonusSetting> GetSettings(TAbstractBonusSetting[] settings, IServer server)
        {
            return (settings ?? new TAbstractBonusSetting[0]).Select(setting => new BLBaseBonusSetting(setting.type.GetBaseGUID(), setting.amount)).ToList();
        }
    }

    /// <summary>
    /// The names of the bonus types.
    /// </summary>
    public class BonusSettingsData
    {
        public BonusSettingsData(IReadOnlyDictionary<BLBaseGUID, string> bonusTypes)
        {
            BonusTypes = bonusTypes;
        }

        public IReadOnlyDictionary<BLBaseGUID, string> BonusTypes { get; }
    }

    public class BonusSettingDescription
    {
        private readonly BLBaseBonusSetting setting;
        private readonly BonusSettingsData data;

        public BonusSettingDescription(BLBaseBonusSetting setting, BonusSettingsData data)
        {
            this.setting = setting;
            this.data = data;
        }

        public override string ToString()
        {
            return $"Give bonus ({data.BonusTypes[setting.Type]} = {setting.Amount:0.##})";
        }
    }

    /// <summary>
    /// The bonus settings editor of the promotions; the player group action window edits its one
    /// bonus itself.
    /// </summary>
    public class BonusSettingsBean
    {
    }
}
