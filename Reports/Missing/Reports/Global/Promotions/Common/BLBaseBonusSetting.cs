/*
 * Holds the display names of bonus types, keyed by type id, and turns one bonus setting into a
 * readable line by looking its type up in those names.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common
{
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
            // The indexer throws KeyNotFoundException when the setting's type is missing from
            // BonusTypes. The amount shows at most two decimals, so 12.5 prints as 12.5 and 3
            // prints as 3.
            return $"Give bonus ({data.BonusTypes[setting.Type]} = {setting.Amount:0.##})";
        }
    }
}
