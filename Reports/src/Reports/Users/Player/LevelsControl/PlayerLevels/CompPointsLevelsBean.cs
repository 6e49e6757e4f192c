/*
 * Shared state between CompPointsLevelsActionLogic and the levels form. The logic fills the data
 * properties and invokes AfterLoadData, OnLoad and OnSave, while Save and OpenLevelBenefitDetails
 * point back into the logic's Save and OpenStatistics.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    internal class CompPointsLevelsBean
    {
        public Action AfterLoadData;
        public Action OnCancel;
        public Action<bool> OnLoad;
        public Action Save;
        public Action<bool> OnSave;

        public bool LevelBenefitDetailsEnabled { get; set; }
        public Action<string, BLBaseGUID> OpenLevelBenefitDetails;
        /// <summary>
        /// Null until the first load that reports IsLoaded. Each level's names arrive ordered by
        /// Languages.
        /// </summary>
        public IReadOnlyList<CompPointsLevel> Levels { get; set; }
        public IReadOnlyDictionary<Reports.Common.DatePeriod, string> PeriodNames { get; set; }

        public BLBaseGUID SelectedLevelId { get; set; }
        public BonusSettingsBean BonusSettingsBean { get; set; }
        /// <summary>
        /// Set from SingleBonusSettingsActionLogic's AfterLoadData just before the bean's
        /// AfterLoadData is invoked.
        /// </summary>
        public bool Loaded { get; set; }
        /// <summary>
        /// Maps each level's Id to that level's bonus settings. The same settings are also held
        /// together in BonusSettingsBean.
        /// </summary>
        public IDictionary<BLBaseGUID, IReadOnlyList<BLBaseBonusSetting>> BonusDictionary { get; set; }
        public BLLevelExpirationType LevelExpirationTypes { get; set; }

        public IReadOnlyList<LanguageCode> Languages { get; set; }
        public LanguageCode DefaultLanguageCode { get; set; }
        public DowngradeLevelRule DowngradeLevelRule { get; set; }
        public WebDocPageUrl WebDocPageUrl { get; set; }
    }
}
