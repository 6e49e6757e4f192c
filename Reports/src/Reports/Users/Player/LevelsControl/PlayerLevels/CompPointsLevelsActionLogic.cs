/*
 * Drives the comp-points levels editor. The constructor fills a CompPointsLevelsBean from the
 * server's cached session data and points the bean's Save and OpenLevelBenefitDetails back into
 * this class. Call finishes the bean, shows the form, and only then loads the levels from the
 * server. The loaded levels' bonus settings are gathered into one BonusSettingsBean for
 * SingleBonusSettingsActionLogic, and the form learns of progress through the bean's AfterLoadData
 * and OnLoad callbacks. Saving sends every level in one call and reports the result through
 * bean.OnSave and then this class's OnSave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Dictionaries;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Details;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Transport;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    internal class CompPointsLevelsActionLogic
    {
        /// <summary>
        /// Raised after a save finishes, with true when the server call reports IsLoaded. It runs
        /// after bean.OnSave.
        /// </summary>
        public Action<bool> OnSave;

        private readonly IServer server;
        private readonly BLConstants constants;
        private readonly CompPointsLevelsBean bean;
        /// <summary>
        /// Seven bonus setting type ids, passed to SingleBonusSettingsActionLogic when the levels'
        /// bonuses are loaded.
        /// </summary>
        private readonly BLBaseGUID[] promoBonusTypes;

        public CompPointsLevelsActionLogic(BLBaseGUID levelId, IServer server)
        {
            this.server = server;
            var sessionData = SessionDataCache.Instance[server];
            this.constants = sessionData.Constants;

            // Languages holds the session's language codes in the order OrderByCode gives for the
            // default language. GetLevelsSortedByLevelNamesAlphabet later sorts each level's names
            // by this order.
            this.bean = new CompPointsLevelsBean
            {
                SelectedLevelId = levelId,
                Save = Save,
                LevelExpirationTypes = this.constants.LevelExpirationTypes,
                Languages = sessionData.Languages.OrderByCode(sessionData.Options.DefaultLanguageCode)
                    .Select(language => language.Code).ToList(),
                DefaultLanguageCode = sessionData.Options.DefaultLanguageCode,
                DowngradeLevelRule = sessionData.Options.DowngradeLevelRule,
                WebDocPageUrl = new WebDocPageUrl(server.Url)
            };

            var bonusSettingTypes = this.constants.BonusSettingTypes;
            promoBonusTypes = new BLBaseGUID[]
            {
                bonusSettingTypes.FlatAmount,
                bonusSettingTypes.TicketToSettings,
                bonusSettingTypes.TicketToTournament,
                bonusSettingTypes.OfflinePrize,
                bonusSettingTypes.IncludeToGroup,
                bonusSettingTypes.ExcludeFromGroup,
                bonusSettingTypes.RandomPrize,
            };

            this.bean.OpenLevelBenefitDetails = OpenStatistics;
        }

        public async Task Call(Action onCancel = null)
        {
            // The benefit-details permission is checked again on each Call, before the form is
            // created.
            bean.LevelBenefitDetailsEnabled = PermissionsUtils.Check("Level benefit details", server);
            var datePeriodConverter = new DatePeriodEnumConverter(constants.DatePeriodIds);
            var periodNames = AllDictionaries.Instance.GetDictionary("DYID_PLAYER_COMP_POINTS_LEVEL_PERIODS", server);
            bean.PeriodNames = datePeriodConverter.ConvertDictionary(periodNames);
            bean.OnCancel = onCancel;

            // The form is shown while the levels are still being fetched. bean.Levels,
            // BonusSettingsBean and Loaded are filled in afterwards by LevelsLoadingCompleted.
            var form = new CompPointsLevelsForm(bean, server.Url);
            form.Show();

            var eventArgs = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.LIST_COMP_POINTS_LEVELS, server,
                typeof(PlayerLevelsTransportConverter)
            );
            await LevelsLoadingCompleted(eventArgs);
        }

        private async Task LevelsLoadingCompleted(AsyncCallEventArgs eventArgs)
        {
            // bean.Levels is replaced only when the server call reports IsLoaded.
            if (eventArgs.IsLoaded)
            {
                bean.Levels = await GetLevelsSortedByLevelNamesAlphabet(eventArgs);
            }

            bean.BonusSettingsBean = new BonusSettingsBean();

            bean.BonusDictionary = new Dictionary<BLBaseGUID, IReadOnlyList<BLBaseBonusSetting>>();
            var bonusSettings = new List<BLBaseBonusSetting>();
            // Each level's bonus settings are stored under its Id and also added to one flat list,
            // so a single BonusSettingsBean covers all levels. Two levels with the same Id make
            // Dictionary.Add throw.
            foreach (var level in bean.Levels)
            {
                var settings = level.Benefits.BonusesSettings;
                bean.BonusDictionary.Add(level.Id, settings);
                bonusSettings.AddRange(settings);
            }

            bean.BonusSettingsBean.SetBonusSettings(bonusSettings);

            // AfterLoadData records the loaded flag on the bean and then forwards to the bean's
            // own AfterLoadData. OnLoad is raised only after CallAsync has completed.
            await new SingleBonusSettingsActionLogic(bean.BonusSettingsBean, promoBonusTypes, server)
                {
                    AfterLoadData = loaded =>
                    {
                        bean.Loaded = loaded;
                        bean.AfterLoadData?.Invoke();
                    }
                }
                .CallAsync(bean.BonusSettingsBean.BonusSettings);
            bean.OnLoad?.Invoke(eventArgs.IsLoaded);
        }

        /// <summary>
        /// Orders each level's names by the index of their language in bean.Languages. FindIndex
        /// returns -1 for a language not in that list, so such names come first, and OrderBy keeps
        /// ties in their original order. Example: languages [en, de, fr] and names [fr, xx, en]
        /// give indexes 2, -1, 0 and the order xx, en, fr.
        /// </summary>
        private async Task<IReadOnlyList<CompPointsLevel>> GetLevelsSortedByLevelNamesAlphabet(AsyncCallEventArgs eventArgs)
        {
            var languages = bean.Languages.ToList();

            // The converters are turned into levels concurrently and awaited together.
            // Task.WhenAll returns them in the order of the server's objects.
            var levels = await Task.WhenAll(eventArgs.Objects.Cast<PlayerLevelsTransportConverter>()
                .Select(converter => converter.CreateAsync()));

            foreach (var level in levels)
            {
                var sortedLevelNames = level.CompPointsLevelNames
                    .OrderBy(name => languages.FindIndex(language => name.LanguageCode.Equals(language))).ToList();
                level.SetLevelNames(sortedLevelNames);
            }

            return levels;
        }

        private void Save()
        {
            // The whole bean.Levels list is converted and sent in one asynchronous call, with
            // SavingCompleted as its callback.
            SimplifiedServiceCall.AsyncCall(MethodIdCM.UPDATE_COMP_POINTS_LEVELS_AND_RECALCULATE_PLAYERS, server,
                new object[] { PlayerLevelsTransportConverter.ConverToTransport(bean.Levels) },
                typeof(BLCompPointsLevelsReport), SavingCompleted);
        }

        private void SavingCompleted(object sender, AsyncCallEventArgs eventArgs)
        {
            // IsLoaded serves as the success flag. The form's handler on the bean is notified
            // before the external OnSave.
            var isSaved = eventArgs.IsLoaded;
            bean.OnSave?.Invoke(isSaved);
            OnSave?.Invoke(isSaved);
        }

        private void OpenStatistics(string name, BLBaseGUID id)
        {
            new PlayerLevelPayoutDetailsActionLogic(server).Call(name, id);
        }
    }
}
