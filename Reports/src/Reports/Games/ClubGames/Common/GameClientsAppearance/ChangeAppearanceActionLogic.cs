/*
 * Drives the game-client appearance editing dialog. The constructor gathers per-server session
 * data, dictionaries and a tag repository, and fills a ChangeAppearanceBean that is handed to
 * GameClientsAppearanceForm. Call sets the fixed tag lists and shows the form. It then loads the
 * used tags and the appearance settings at the same time, and invokes the bean's OnDataLoaded once
 * both are handled. The bean is the only state shared with the form: the form reaches back through
 * its Save delegate, and the save result returns through OnSaveCompleted.
 */
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Common.Tags;
using Com.Torsatra.ServiceManager.ReportsBase;
using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    internal class ChangeAppearanceActionLogic
    {
        private readonly ChangeAppearanceBean bean;
        private readonly IServer server;
        private readonly IReportContext reportContext;
        private readonly Dictionaries.ServerDictionaries serverDictionaries;
        private readonly UsedTagsRepository usedTagsRepository;
        private readonly BLSessionData sessionData;

        public ChangeAppearanceActionLogic(string face, IServer server, IReportContext reportContext)
        {
            this.server = server;
            this.reportContext = reportContext;
            sessionData = SessionDataCache.Instance[server];
            serverDictionaries = Dictionaries.AllDictionaries.Instance.GetDictionaries(server);
            usedTagsRepository = new UsedTagsRepository(server);

            // Save is stored as a delegate so that whatever holds the bean can start the server
            // write without a reference to this class.
            bean = new ChangeAppearanceBean
            {
                Face = face,
                HasFeatureWindfall = FeatureManager.Instance.HasFeature(new Feature(FeatureKeys.WINDFALL), server, null),
                WebDocPageUrl = new WebDocPageUrl(server.Url),
                Save = Save,
            };
        }

        public void Call()
        {
            var ATTR_POKER_TABLE = serverDictionaries.GetDictionary("SYNTH_SORTED_POKER_TABLE_ATTRIBUTES");
            var ATTR_TOURNAMENT = serverDictionaries.GetDictionary("SYNTH_SORTED_TOURNAMENT_ATTRIBUTES");
            var TOURNAMENT_STATUSES = serverDictionaries.GetDictionary("DYID_GAME_CLIENT_APPEARANCE_TOURNAMENT_STATUSES");

            // PredefinedTags must exist before the loads start, because UsedTagsLoaded writes
            // CustomTags into this object when the used-tag call returns.
            bean.PredefinedTags = new PredefinedTags()
            {
                TableAttributes = ATTR_POKER_TABLE.Values.ToList(),
                TournamentAttributes = ATTR_TOURNAMENT.Values.ToList(),
                TournamentStatuses = TOURNAMENT_STATUSES.Values.ToList(),
            };

            bean.LevelVisibilityTypes = serverDictionaries.GetDictionary("DYID_LEVELS_VISIBILITY");

            // The form is shown before any settings are loaded, and it learns that loading is done
            // only through OnDataLoaded.
            var changeAppearanceForm = new GameClientsAppearanceForm(bean);
            changeAppearanceForm.Show();

            var tasks = new List<Task>()
            {
                LoadUsedTags(),
                Load()
            };
            // OnLoad is the continuation for both tasks, so OnDataLoaded fires after the tags and
            // the appearances have each been handled, even when one of the loads returned nothing.
            System.Threading.Tasks.Task.Factory.HandledContinueWhenAll(tasks, OnLoad);
        }
        private void OnLoad(Task[] task)
        {
            bean.OnDataLoaded?.Invoke();
        }

        private Task LoadUsedTags()
        {
            return usedTagsRepository.LoadUsedTags()
                .HandledContinueWith(UsedTagsLoaded);
        }

        private void UsedTagsLoaded(ListCallResult<string> result)
        {
            // When the call fails, CustomTags stays unset and the other tag lists are kept.
            if (result.IsLoaded)
            {
                bean.PredefinedTags.CustomTags = result.Value;
            }
        }

        private async Task Load()
        {
            var appearances = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_GAME_CLIENTS_APPEARANCE_SETTINGS, server,
                typeof(GameClientAppearanceTransportConverter));
            // On failure FaceSettingsList and DefaultSettings are left as they were, so the form
            // still gets its data-loaded signal but without them.
            if (!appearances.IsLoaded)
            {
                return;
            }

            bean.FaceSettingsList = new Dictionary<string, BLGameClientAppearance>();
            // All converters are turned into BLGameClientAppearance objects at the same time, and
            // WhenAll keeps the server's order.
            var faces = await Task.WhenAll(appearances.Objects.Cast<GameClientAppearanceTransportConverter>()
                .Select(converter => converter.CreateAsync()));
            foreach (var face in faces)
            {
                // An entry with no face name is the default. If several entries have no face name,
                // the last one wins. A repeated non-empty face name makes Add throw.
                if (string.IsNullOrEmpty(face.Face))
                {
                    bean.DefaultSettings = face;
                    continue;
                }

                bean.FaceSettingsList.Add(face.Face, face);
            }
            if (bean.DefaultSettings == null)
            {
                bean.DefaultSettings = new BLGameClientAppearance(server);
            }
            // Faces known to the session but missing from the server get fresh settings. For
            // example, server faces "" and A with session faces A and B give DefaultSettings from
            // "", A as loaded and B new.
            foreach (var faceName in sessionData.FacesDictionary.Keys)
            {
                if (!bean.FaceSettingsList.ContainsKey(faceName))
                    bean.FaceSettingsList.Add(faceName, new BLGameClientAppearance(faceName, server));
            }
        }

        private void Save()
        {
            // The default and every per-face setting, including placeholders that were never
            // saved, are sent in one call.
            var args = new BLSetGameClientAppearanceSetttingsArgs(bean.DefaultSettings, bean.FaceSettingsList.Values);
            SimplifiedServiceCall.AsyncCall(MethodIdCM.SET_GAME_CLIENTS_APPEARANCE_SETTINGS, server,
                new object[] { args.CreateTransport(server), },
                typeof(BLGameClientAppearanceReport), SaveCompleted);
        }

        private void SaveCompleted(object sender, AsyncCallEventArgs eventArgs)
        {
            var isSuccess = eventArgs.IsLoaded;
            // The form is told the outcome first, and only a successful save reloads the report.
            bean.OnSaveCompleted?.Invoke(isSuccess);
            if (isSuccess)
            {
                reportContext.ReloadReport();
            }
        }
    }
}
