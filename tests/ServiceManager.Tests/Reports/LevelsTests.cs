using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Comppoints;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Transport;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Xunit;

namespace ServiceManager.Tests
{
    public class LevelsTests
    {
        /// <summary>
        /// German is the default language here. The report therefore names Bronze by its German
        /// text, while Gold, which has no German name, keeps its English one. Gold also carries an
        /// English and a French description, the French one with no name.
        /// </summary>
        internal static readonly string SeedPath = WriteSeed("""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Levels (Server Explorer)" ] } ],
                  "objects": {
                    "TSessionConstant": [ { "group": "Options", "name": "DefaultLanguageCode", "id": { "id": "de" } },
                      { "group": "DatePeriodIds", "name": "Month", "id": { "id": "month" } } ],
                    "TCompPointsLevel": [
                      { "guid": { "id": "l1" }, "default": true, "priority": 0,
                        "name": [ { "language": { "code": "en" }, "value": "Bronze" }, { "language": { "code": "de" }, "value": "Bronze DE" } ],
                        "expirations": { "type": { "id": "never" } } },
                      { "guid": { "id": "l2" }, "priority": 1,
                        "name": [ { "language": { "code": "en" }, "value": "Gold" } ],
                        "description": [ { "language": { "code": "en" }, "value": "Shiny" }, { "language": { "code": "fr" }, "value": "Brillant" } ],
                        "requirements": { "obtainCompPoints": { "amount": 500 }, "maintainCompPoints": { "amount": 100 }, "period": { "id": "month" } },
                        "benefits": { "compPointsMultiplier": 1.5 } } ]
                  }
                }
                """);

        /// <summary>
        /// Adds the period, expiration and bonus-type constants the window lists. Gold expires
        /// after two months here, which the window test expects to survive a save untouched.
        /// </summary>
        internal static readonly string FormSeedPath = WriteSeed("""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Manage levels" ] } ],
                  "objects": {
                    "TSessionConstant": [ { "group": "Options", "name": "DefaultLanguageCode", "id": { "id": "en" } },
                      { "group": "DatePeriodIds", "name": "Month", "id": { "id": "month" } },
                      { "group": "DatePeriodIds", "name": "Era", "id": { "id": "era" } },
                      { "group": "LevelExpirationTypes", "name": "Never", "id": { "id": "never" } },
                      { "group": "LevelExpirationTypes", "name": "AfterObtainPeriod", "id": { "id": "after" } },
                      { "group": "LevelExpirationTypes", "name": "InSpecificDate", "id": { "id": "in" } },
                      { "group": "BonusSettingTypes", "name": "FlatAmount", "id": { "id": "flat" } } ],
                    "TDictionary": [
                      { "name": "DYID_LANGUAGES", "items": [ { "id": { "id": "en" }, "value": "English" }, { "id": { "id": "de" }, "value": "German" } ] },
                      { "name": "DYID_PLAYER_COMP_POINTS_LEVEL_PERIODS", "items": [ { "id": { "id": "month" }, "value": "Month" }, { "id": { "id": "era" }, "value": "Era" } ] } ],
                    "TCompPointsLevel": [
                      { "guid": { "id": "l1" }, "default": true, "priority": 0,
                        "name": [ { "language": { "code": "en" }, "value": "Bronze" } ],
                        "expirations": { "type": { "id": "never" } } },
                      { "guid": { "id": "l2" }, "priority": 1,
                        "name": [ { "language": { "code": "en" }, "value": "Gold" } ],
                        "requirements": { "obtainCompPoints": { "amount": 500 }, "maintainCompPoints": { "amount": 100 }, "period": { "id": "month" } },
                        "expirations": { "type": { "id": "after" }, "period": { "id": "month" }, "periodsNumber": 2 } } ]
                  }
                }
                """);

        /// <summary>
        /// Each seed goes to a new temporary file whose path is kept for every later login.
        /// </summary>
        private static string WriteSeed(string seed)
        {
            var path = Path.GetTempFileName();

            File.WriteAllText(path, seed);

            return path;
        }

        /// <summary>
        /// Without a path, the German-default seed is used.
        /// </summary>
        internal static Task<ServerConnect> LogIn(string seedPath = null)
        {
            return StandInLogin.LogIn(seedPath ?? SeedPath);
        }

        internal static async Task<CompPointsLevel[]> LoadLevels(ServerConnect server)
        {
            // Passing the converter type gives PlayerLevelsTransportConverter objects, each of
            // which builds its level asynchronously.
            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.LIST_COMP_POINTS_LEVELS, server, typeof(PlayerLevelsTransportConverter));

            // A failed load fails here rather than showing up as an empty array.
            Assert.True(result.IsLoaded);

            // Task.WhenAll keeps the order of the converters, so index 0 is Bronze and index 1 is
            // Gold.
            return await Task.WhenAll(result.Objects.Cast<PlayerLevelsTransportConverter>().Select(converter => converter.CreateAsync()));
        }

        [Fact]
        public async Task LevelsReportNamesEachLevelInTheDefaultLanguage()
        {
            var server = await LogIn();
            var descriptor = new CompPointsLevelsDescriptor();
            // The descriptor supplies the loading method and row type of the Server Explorer
            // report, so this checks what that report shows.
            var result = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);
            var rows = result.Objects.Cast<BLCompPointsLevelsReport>().ToList();

            Assert.Equal(new[] { ("Bronze DE", true), ("Gold", false) }, rows.Select(row => (row.Name, row.Default)));
        }

        [Fact]
        public async Task SavedLevelsKeepTheirRulesAndDropBlankTexts()
        {
            var server = await LogIn();
            var levels = await LoadLevels(server);
            var gold = levels[1];

            // The French entry has a description but no name, so a language row exists whenever
            // either text is set.
            Assert.Equal(new[] { ("en", "Gold", "Shiny"), ("fr", null, "Brillant") },
                gold.CompPointsLevelNames.Select(name => ((string)name.LanguageCode, name.Name, name.Description)));
            // Bronze has no benefits in the seed, so its multiplier stays null in transport.
            Assert.Null(levels[0].Benefits.CreateTransport().compPointsMultiplier);

            // Replaces all names: French is dropped, English keeps only a blank description, and
            // German is added.
            gold.SetLevelNames(new[]
            {
                new CompPointsLevelName(new LanguageCode("en"), "Gold") { Description = " " },
                new CompPointsLevelName(new LanguageCode("de"), "Gold DE") { Description = "Glänzend" }
            });

            // Sending the whole list returns report rows, which now show "Gold DE" because Gold
            // has a German name.
            var saved = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.UPDATE_COMP_POINTS_LEVELS_AND_RECALCULATE_PLAYERS, server,
                new object[] { PlayerLevelsTransportConverter.ConverToTransport(levels) }, typeof(BLCompPointsLevelsReport));

            Assert.True(saved.IsLoaded);
            Assert.Equal(new[] { "Bronze DE", "Gold DE" }, saved.Objects.Cast<BLCompPointsLevelsReport>().Select(row => row.Name));

            var reloaded = (await LoadLevels(server))[1];
            var transport = reloaded.CreateTransport();

            // The blank English description came back as null, and French is gone.
            Assert.Equal(new[] { ("en", "Gold", null), ("de", "Gold DE", "Glänzend") },
                reloaded.CompPointsLevelNames.Select(name => ((string)name.LanguageCode, name.Name, name.Description)));
            // Requirements and multiplier were not touched by the name edit and survive the save.
            Assert.Equal((500m, 100m, "month", 1.5), (transport.requirements.obtainCompPoints.amount, transport.requirements.maintainCompPoints.amount,
                transport.requirements.period.id, transport.benefits.compPointsMultiplier));
            // Gold had no expirations or icon in the seed, and the save adds none.
            Assert.Null(transport.expirations);
            Assert.Null(transport.icon);
        }

        [Fact]
        public void NameIsValidWhenAnyLanguageTabHasIt()
        {
            using (var tabs = new XtraTabControl())
            {
                var rule = new NameValidationRule(tabs);
                var english = new CompPointsLevelLocalizedNameControl();
                var german = new CompPointsLevelLocalizedNameControl { Description = "Nur Text" };

                tabs.TabPages.Add(new ContentTabPage<LanguageCode, CompPointsLevelLocalizedNameControl>(new LanguageCode("en"), english));
                tabs.TabPages.Add(new ContentTabPage<LanguageCode, CompPointsLevelLocalizedNameControl>(new LanguageCode("de"), german));

                // English is empty and German has only a description, so no tab has a name.
                Assert.False(rule.Validate(null, null));

                // A name in any one tab, here not the first, is enough.
                german.LevelName = "Gold";

                Assert.True(rule.Validate(null, null));
            }
        }
    }

    /// <summary>
    /// Windows run alone: the Mono WinForms driver does not take two threads' message loops at once.
    /// </summary>
    [CollectionDefinition("WinForms windows", DisableParallelization = true)]
    public class WinFormsWindows
    {
    }

    /// <summary>
    /// Joins the non-parallel window collection, so no other test of it runs alongside.
    /// </summary>
    [Collection("WinForms windows")]
    public class LevelsFormTests
    {
        /// <summary>
        /// Reads a private instance field by name. An unknown name makes GetField return null, and
        /// the call then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void LevelsFormSavesTheEditedLevelAndItsBonuses()
        {
            // Result blocks until the login has finished, before any UI work starts.
            var server = LevelsTests.LogIn(LevelsTests.FormSeedPath).Result;

            WinFormsContext.RunOnUiThread(async () =>
            {
                var saved = new TaskCompletionSource<bool>();
                // OnSave completes the task with the window's save result, which the test awaits
                // after clicking save.
                var logic = new CompPointsLevelsActionLogic(new BLBaseGUID("l2"), server) { OnSave = saved.SetResult };

                await logic.Call();

                var form = Application.OpenForms.OfType<CompPointsLevelsForm>().Single();
                // The bonus settings control holds its checklist as its first child.
                var bonuses = (CheckedListBox)Field<BonusSettingsControl>(form, "bonusSettingsControl").Controls[0];

                // The single BonusSettingTypes constant gives the one bonus entry, shown by its
                // constant name.
                Assert.Equal(new object[] { "FlatAmount" }, bonuses.Items.Cast<object>().Select(item => item.ToString()));
                // The 500 comes from Gold's seeded obtain requirement.
                Assert.Equal(500m, Field<TextEdit>(form, "obtainCompPointsTextEdit").EditValue);

                Field<TextEdit>(form, "obtainCompPointsTextEdit").EditValue = 700m;
                bonuses.SetItemChecked(0, true);
                // The save handler is private, so it is invoked by reflection with a null sender.
                form.GetType().GetMethod("saveButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

                Assert.True(await saved.Task);
                // The window is disposed after a successful save.
                Assert.True(form.IsDisposed);
            });

            // The level is reloaded from the server, so the asserts see what was stored, not the
            // window's copy.
            var gold = LevelsTests.LoadLevels(server).Result[1].CreateTransport();

            Assert.Equal((700m, 100m, "month"), (gold.requirements.obtainCompPoints.amount, gold.requirements.maintainCompPoints.amount, gold.requirements.period.id));
            // These expirations come from the seed and are kept, although the window never touched
            // them.
            Assert.Equal(("after", "month", 2), (gold.expirations.type.id, gold.expirations.period.id, gold.expirations.periodsNumber));
            // The checked FlatAmount entry is stored by its constant id.
            Assert.Equal(new[] { "flat" }, gold.benefits.bonusesSettings.Select(setting => setting.type.id));
        }
    }
}
