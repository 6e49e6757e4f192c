using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.GameFilterItem;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI.GroupedCheckedListBoxControl;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.View;
using Com.Torsatra.ServiceManager.StandIn;
using Xunit;

namespace ServiceManager.Tests
{
    public class FiltersAndFindTests
    {
        /// <summary>
        /// Concrete accounting filter used for the serialize and deserialize round trip. The
        /// private (SerializationInfo, StreamingContext) constructor is the one ISerializable-style
        /// deserialization calls.
        /// </summary>
        [Serializable]
        [ClassVersion("1")]
        private class AccFilter : AccountingFilter
        {
            public AccFilter(IServer server)
                : base(server)
            {
            }

            private AccFilter(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext ctx)
                : base(si, ctx)
            {
            }
        }

        /// <summary>
        /// The assertions rely on this seed. The Player type is u1. ann, bob and Bill are Players
        /// and ben is an Agent. The coarsening option is 30 minutes. There is one casino game, the
        /// remote systems Beta and Alpha, and three remote games with wallets w1 and w2.
        /// </summary>
        private static async Task<ServerConnect> LoggedIn()
        {
            var path = Path.GetTempFileName();

            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "UserTypes", "name": "Player", "id": { "id": "u1" } },
                      { "group": "GameMetaTypes", "name": "Casino", "id": { "id": "mc" } },
                      { "group": "GameMetaTypes", "name": "Remote", "id": { "id": "mr" } },
                      { "group": "Options", "name": "AccCoarseningMinutes", "id": { "id": "30" } } ],
                    "TDictionary": [ { "name": "DYID_USER_TYPE", "items": [ { "id": { "id": "u1" }, "value": "Player" }, { "id": { "id": "u2" }, "value": "Agent" } ] } ],
                    "TUser": [
                      { "guid": { "id": "1" }, "name": "ann", "userType": { "id": "u1" } },
                      { "guid": { "id": "2" }, "name": "bob", "userType": { "id": "u1" } },
                      { "guid": { "id": "3" }, "name": "Bill", "userType": { "id": "u1" } },
                      { "guid": { "id": "4" }, "name": "ben", "userType": { "id": "u2" } } ],
                    "TGamesConfig": [ {
                      "casinoGames": [ { "guid": { "id": "c1" }, "name": "slots", "caption": "Slots", "metaTypes": [ { "id": "mc" } ] } ],
                      "remoteSystems": [ { "guid": { "id": "s1" }, "name": "Beta" }, { "guid": { "id": "s2" }, "name": "Alpha" } ]
                    } ],
                    "TRemoteGameSettings": [
                      { "guid": { "id": "r1" }, "name": "Dice", "walletType": { "id": "w1" }, "remoteSystemId": { "id": "s1" } },
                      { "guid": { "id": "r2" }, "name": "Dice", "walletType": { "id": "w2" }, "remoteSystemId": { "id": "s1" } },
                      { "guid": { "id": "r3" }, "name": "Wheel", "walletType": { "id": "w1" }, "remoteSystemId": { "id": "s2" } } ]
                  }
                }
                """);

            // The "test-" plus Guid name keeps each connection distinct, each with its own
            // ServerStandIn over the new file.
            var server = new ServerConnect("test-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(path));

            // The login must succeed with the seeded operator, or every later assertion would be
            // meaningless.
            Assert.True(await server.Login("admin", "secret"));
            return server;
        }

        [Fact]
        public void CoarsenedRangeWidensToWholeSteps()
        {
            // Without a Config nothing is rounded, so From stays at 10:15.
            var range = new CoarsenedDateTimeRange(new BLDateTimeRange(new DateTime(2024, 5, 1, 10, 15, 0), new DateTime(2024, 5, 1, 11, 0, 0)));

            Assert.Equal(new DateTime(2024, 5, 1, 10, 15, 0), range.From);

            // With a one-hour step, From is floored to 10:00, and To at 11:00 already lies on a
            // step and is kept.
            range.Config = new BLCoarseningConfig(TimeSpan.FromHours(1));
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), range.From);
            Assert.Equal(new DateTime(2024, 5, 1, 11, 0, 0), range.To);

            // To is rounded up: 23:01 becomes the following midnight.
            range.To = new DateTime(2024, 5, 1, 23, 1, 0);
            Assert.Equal(new DateTime(2024, 5, 2), range.To);

            // A null bound passes through unrounded.
            range.From = null;
            Assert.Null(range.From);
        }

        [Fact]
        public async Task AccountingFilterKeepsTheSessionStepAcrossSaving()
        {
            var server = await LoggedIn();
            var filter = new AccFilter(server);

            // The step comes from the session's AccCoarseningMinutes option, and the default From
            // is midnight today.
            Assert.Equal(TimeSpan.FromMinutes(30), filter.ReportPeriodWithTime.Config.Step);
            Assert.Equal(DateTime.Today, filter.ReportPeriodWithTime.From);

            // 00:50 is expected to come back as 00:30, the previous 30-minute step, with To at the
            // next midnight. The step therefore still applies after deserializing against the
            // session.
            filter.ReportPeriodWithTime.From = DateTime.Today.AddMinutes(50);
            var restored = (AccFilter)BLBaseFilter.DeserializeFilter(BLBaseFilter.SerializeFilter(filter), server);

            Assert.Equal(DateTime.Today.AddMinutes(30), restored.ReportPeriodWithTime.From);
            Assert.Equal(DateTime.Today.AddDays(1), restored.ReportPeriodWithTime.To);
        }

        [Fact]
        public async Task FindingPlayersAddsSingleMatchesAndListsTheOthers()
        {
            var server = await LoggedIn();
            var context = new SessionContext(server);
            // The search is limited to the Player type, so Agent ben never matches.
            var model = new FindSimpleMultiUserViewModel(new FindMultiUsersService(new[] { context.Constants.UserTypes.Player }, server), context)
            {
                // The mask mixes an exact term in another case, a wildcard, a duplicate and a term
                // with no match.
                FilterMask = "ANN, b*, ann, nobody"
            };

            // Find is non-public on BaseFindViewModel, so it is invoked by reflection and awaited
            // as a Task.
            await (Task)typeof(BaseFindViewModel).GetMethod("Find", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(model, null);

            Assert.Equal(BaseFindViewModel.States.Results, model.State);
            // "ANN" and "ann" resolve to the single user ann, who goes straight into
            // SelectedUsers.
            Assert.Equal(new[] { "ann" }, model.SelectedUsers.Select(user => user.Name));
            Assert.Equal("Player", model.SelectedUsers[0].TypeString);
            // "b*" matches bob and Bill, which are listed for choosing instead of being added. The
            // mask is reduced to that term alone and Total counts those two.
            Assert.Equal(new[] { "bob", "Bill" }, model.FoundUsers.Select(user => user.Name));
            Assert.Equal("b*", model.FilterMask);
            Assert.Equal(2, model.Total);
            Assert.Empty(model.GetErrors(nameof(model.FilterMask)));

            // Clearing empties the mask, which is then expected to fail validation.
            model.Clear();
            Assert.NotEmpty(model.GetErrors(nameof(model.FilterMask)));
        }
    
        [Fact]
        public async Task RemoteGamesFilterNarrowsGamesByWallets()
        {
            var server = await LoggedIn();
            var config = SessionDataCache.Instance[server].GamesConfig;

            // slots carries meta type mc, mapped to Casino. Remote games report the Remote meta
            // type.
            Assert.Equal(GameMetaType.Casino, config.CasinoGamesDictionary["slots"].MetaType);
            Assert.Equal(GameMetaType.Remote, config.RemoteGamesDictionary[new BLBaseGUID("r1")].MetaType);

            var filter = new RemoteGamesFilter(new SelectorParameters(null, server));
            IGroupedMultiSelector selector = filter;
            // Builds a BLBaseGUID list from the given ids.
            static List<BLBaseGUID> Ids(params string[] ids) => ids.Select(id => new BLBaseGUID(id)).ToList();

            // Groups are keyed by remote system name and sorted, so Alpha comes before Beta
            // although Beta was seeded first.
            Assert.Equal(new object[] { "Alpha", "Beta" }, selector.Dictionary.Keys);
            // An empty wallet list keeps every game in group order: r3 (Alpha) first, then r1 and
            // r2 (Beta).
            Assert.Equal(Ids("r3", "r1", "r2"), filter.GetGameIds(Ids()));
            // Wallet w1 keeps r3 and r1 and drops r2, which is on w2.
            Assert.Equal(Ids("r3", "r1"), filter.GetGameIds(Ids("w1")));

            // After selecting Beta's items, wallet w2 leaves only r2.
            selector.SelectedItems = selector.Dictionary["Beta"];
            Assert.Equal(Ids("r2"), filter.GetGameIds(Ids("w2")));

            // The converter's editor is a grouped checklist that mirrors the selection: Alpha
            // unchecked, Beta checked.
            var converter = new RemoteGamesGroupedMultiSelectorGuiConverter { Value = filter };
            var list = (GroupedCheckedListBox)converter.Editor;

            Assert.False(list.Groups[0].Checked);
            Assert.True(list.Groups[1].Checked);
            // Checking Alpha's node and unchecking Beta's edits the same filter instance in place,
            // after which only r3 is expected to be selected.
            list.Groups[0].Nodes[0].Checked = true;
            list.Groups[1].Nodes[0].Checked = false;
            Assert.Same(filter, converter.Value);
            Assert.Equal(Ids("r3"), filter.GetSelectedIds());
        }
    }
}
