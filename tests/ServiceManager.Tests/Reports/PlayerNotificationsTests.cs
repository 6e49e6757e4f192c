/*
 * Exercises the player notification tools against a ServerStandIn loaded from one JSON seed: the
 * type-list formatter, conversion of schedules to transport form and back, the notification view
 * model's rules for images, filters and access rules, and the repository's save, read, cancel and
 * history calls. WriteSeed runs once, when the class is first used, and every test then logs in
 * from that same file through LogIn. Some tests start commands or calls without awaiting them.
 * Those tests poll the server every 20 ms, up to 100 times, before asserting, so a slow answer
 * fails an assertion instead of hanging the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using Xunit;

namespace ServiceManager.Tests
{
    public class PlayerNotificationsTests
    {
        /// <summary>
        /// Static initialiser, so the seed file is written once and every test logs in from the
        /// same path.
        /// </summary>
        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            // GetTempFileName creates an empty file and returns its path; the seed text is written
            // over it below.
            var path = Path.GetTempFileName();
            // Session constants per group. Each name becomes an entry whose id is "Group.Name",
            // which is why the schedule test expects the id
            // "PlayerNotificationScheduleType.Daily".
            var constants = new Dictionary<string, string[]>
            {
                ["MessageStatuses"] = new[] { "Active", "Canceled", "Finished", "Scheduled" },
                ["PlayerNotificationType"] = new[] { "MainLobby", "Tables", "PushAndroid", "PushIos", "PushWeb", "SmsMessage" },
                ["PlayerNotificationScheduleType"] = new[] { "Immediately", "OnSpecificDate", "Daily" },
                ["PlayerNotificationImageTypeIds"] = new[] { "Icon", "Picture" },
                ["UserTypes"] = new[] { "Player" },
                ["UserAccessAreas"] = new[] { "PlayerNotification" }
            };
            // Flattens every group into one comma-separated list of JSON objects. The $$ raw
            // string makes {{ }} the interpolation holes, so single braces stay literal JSON; for
            // example ("UserTypes", "Player") yields an entry with id "UserTypes.Player", the id
            // the users and rules below refer to.
            var seedConstants = string.Join(",", constants.SelectMany(group => group.Value.Select(name =>
                $$"""{ "group": "{{group.Key}}", "name": "{{name}}", "id": { "id": "{{group.Key}}.{{name}}" } }""")));
            // One access-area array shared by all three rules, so each is granted the
            // PlayerNotification area and only user type and session dependence set them apart.
            var area = """[ { "id": "UserAccessAreas.PlayerNotification" } ]""";

            // The operator holds only the "Cancel notification" permission, which the cancel test
            // needs. Users bob and bill feed the player search, and the two history sendings
            // belong to different notifications so the history test can check filtering. Rule r2
            // is session-dependent, and r3 has a user type the rule list is expected to leave out.
            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Cancel notification" ] } ],
                  "objects": {
                    "TSessionConstant": [ {{seedConstants}} ],
                    "TDictionary": [ { "name": "DYID_LANGUAGES", "items": [ { "id": { "id": "en" }, "value": "English" } ] },
                      { "name": "DYID_USER_TYPE", "items": [ { "id": { "id": "UserTypes.Player" }, "value": "Player" } ] } ],
                    "TUser": [
                      { "guid": { "id": "p1" }, "name": "bob", "userType": { "id": "UserTypes.Player" } },
                      { "guid": { "id": "p2" }, "name": "bill", "userType": { "id": "UserTypes.Player" } } ],
                    "TPlayerNotificationSendingHistoryItem": [
                      { "notification": { "id": "n1" }, "startedDate": "2024-05-01T10:00:00Z", "types": [ { "id": "PlayerNotificationType.Tables" } ],
                        "ruleName": "VIP", "texts": [ { "language": { "code": "en" }, "text": "Hi" } ], "numberOfViews": 3, "numberOfClicks": 1 },
                      { "notification": { "id": "n2" }, "startedDate": "2024-05-02T10:00:00Z", "types": [], "texts": [] } ],
                    "TAccessRuleItem": [
                      { "guid": { "id": "r1" }, "name": "VIP", "userType": { "id": "UserTypes.Player" }, "accessAreas": {{area}} },
                      { "guid": { "id": "r2" }, "name": "From Spain", "userSessionDependent": true, "userType": { "id": "UserTypes.Player" }, "accessAreas": {{area}} },
                      { "guid": { "id": "r3" }, "name": "Agents", "userType": { "id": "UserTypes.Agent" }, "accessAreas": {{area}} } ]
                  }
                }
                """);

            return path;
        }

        /// <summary>
        /// Logs in with the shared seed file and the "local" argument; every server test starts
        /// here.
        /// </summary>
        private static Task<ServerConnect> LogIn()
        {
            return StandInLogin.LogIn(SeedPath, "local");
        }

        [Fact]
        public void TypesShowByGroupInAFixedOrder()
        {
            // The input is shuffled and lacks PushIos. The expected text shows the formatter
            // orders by group (in-app, push, SMS) and by a fixed order inside each group, and
            // names only groups that hold a type.
            var types = new[] { PlayerNotificationType.SmsMessage, PlayerNotificationType.PushWeb, PlayerNotificationType.Tables, PlayerNotificationType.PushAndroid, PlayerNotificationType.MainLobby };

            Assert.Equal("In-app (lobby, tables), Push (Android, Web), SMS", new PlayerNotificationTypeListFormatter().Format(types));
            // A lone push type still gets its group label and parentheses.
            Assert.Equal("Push (iOS)", new PlayerNotificationTypeListFormatter().Format(new[] { PlayerNotificationType.PushIos }));
        }

        [Fact]
        public async Task DailyScheduleGoesAsServerIdsAndMillisecondsAndBack()
        {
            var server = await LogIn();
            var schedule = new PlayerNotificationSchedule(PlayerNotificationScheduleType.Daily, new DateTime(2030, 1, 1), new DateTime(2030, 2, 1),
                new[] { new TimeSpan(9, 30, 0), new TimeSpan(23, 15, 0) });

            // Times go to the server as milliseconds since midnight: 9:30 is 9 × 3,600,000 + 30 ×
            // 60,000 = 34,200,000 and 23:15 is 82,800,000 + 900,000 = 83,700,000. The type goes as
            // the seeded constant id.
            var transport = schedule.ConvertToTransport(server);
            var back = transport.Create(server);

            Assert.Equal("PlayerNotificationScheduleType.Daily", transport.scheduleType.id);
            Assert.Equal(new[] { 34200000, 83700000 }, transport.times);
            Assert.Equal(PlayerNotificationScheduleType.Daily, back.Type);
            Assert.Equal(schedule.Times, back.Times);
            Assert.Equal(schedule.EndDate, back.EndDate);
            // A transport schedule whose times are left unset still converts to an empty list
            // rather than failing.
            Assert.Empty(new TPlayerNotificationSchedule { scheduleType = transport.scheduleType }.Create(server).Times);
        }

        [Fact]
        public async Task ImagesFollowTheChosenTypes()
        {
            var server = await LogIn();
            var messenger = new DevExpress.Mvvm.Messenger();
            // CreateNotification opens a blank notification without a Load. The type group drives
            // the two image view models directly, so each type change below shows at once in their
            // IsEnable.
            var viewModel = PlayerNotificationViewModel.CreateNotification(messenger, new SessionContext(server), new PlayerNotificationService(server, messenger));
            var types = viewModel.SendMessageTypeGroupViewModel;

            // Android push alone: the test expects no icon but a big picture.
            types.PushMessageChecked = true;
            types.SelectedPushTypes = new[] { PlayerNotificationType.PushAndroid };

            Assert.False(viewModel.MessageIconViewModel.IsEnable);
            Assert.True(viewModel.BigImageViewModel.IsEnable);

            // Replacing Android with Web push turns the icon on.
            types.SelectedPushTypes = new[] { PlayerNotificationType.PushWeb };
            Assert.True(viewModel.MessageIconViewModel.IsEnable);

            // In-app tables only: icon on, big picture off.
            types.PushMessageChecked = false;
            types.InAppMessageChecked = true;
            types.SelectedOnlineTypes = new[] { PlayerNotificationType.Tables };
            Assert.True(viewModel.MessageIconViewModel.IsEnable);
            Assert.False(viewModel.BigImageViewModel.IsEnable);
        }

        [Fact]
        public async Task SentNotificationIsListedReadBackAndCanceled()
        {
            var server = await LogIn();
            var repository = new PlayerNotificationRepository(server);
            var start = new DateTime(2030, 1, 2, 9, 30, 0, DateTimeKind.Utc);
            // New notification (null id) for rule r1, sent once at a future start so the server
            // lists it as Scheduled. End date and times are left empty, and the two image items
            // carry no file.
            var sent = new PlayerNotification(null, new[] { PlayerNotificationType.PushIos, PlayerNotificationType.Tables },
                new PlayerNotificationFilter(new BLBaseGUID("r1"), "VIP"),
                new PlayerNotificationSchedule(PlayerNotificationScheduleType.OnSpecificDate, start, default, new TimeSpan[0]),
                new FileStorageItem(null), new FileStorageItem(null),
                new[] { new PlayerNotificationText(LanguageCode.English, "Hello", null, null) });

            Assert.True(await repository.SetPlayerNotification(sent));

            // The list is fetched straight from the service by method id. The seeded history
            // sendings are not among its rows, so exactly one row is expected.
            var list = await SimplifiedServiceCall.AsyncCallTask(PlayerNotificationMethodIds.GET_PLAYER_NOTIFICATIONS, server, new object[0], typeof(BLPlayerNotificationListItem));
            var item = Assert.IsType<BLPlayerNotificationListItem>(Assert.Single(list.Objects));

            Assert.Equal(MessageStatus.Scheduled, item.Status);
            // Creator is the operator who logged in.
            Assert.Equal("admin", item.Creator);
            Assert.Equal("Hello", item.Message);
            Assert.Equal("r1", item.Filter.RuleGuid.Value);
            Assert.Equal(new[] { PlayerNotificationType.PushIos, PlayerNotificationType.Tables }, item.NotificationTypes);

            // Reads the full notification by the guid the server assigned and checks that the UTC
            // start time comes back unchanged.
            var read = (await repository.GetPlayerNotification(item.Guid)).Value;

            Assert.Equal(item.Guid.Value, read.Id.Value);
            Assert.Equal(start, read.Schedule.StartDate);
            Assert.Equal(PlayerNotificationScheduleType.OnSpecificDate, read.Schedule.Type);
            Assert.Equal("Hello", read.Messages.Single().Message);

            // Cancel is not awaited, so the loop re-reads the list until the status turns Canceled
            // or about two seconds (100 × 20 ms) pass.
            repository.Cancel(item.Guid);

            for (var i = 0; i < 100 && item.Status != MessageStatus.Canceled; i++)
            {
                await Task.Delay(20);
                list = await SimplifiedServiceCall.AsyncCallTask(PlayerNotificationMethodIds.GET_PLAYER_NOTIFICATIONS, server, new object[0], typeof(BLPlayerNotificationListItem));
                item = (BLPlayerNotificationListItem)list.Objects.Single();
            }

            Assert.Equal(MessageStatus.Canceled, item.Status);
            // Finisher is the operator who canceled.
            Assert.Equal("admin", item.Finisher.Name);
        }

        [Fact]
        public async Task NotificationGoesToThePlayersPickedFromTheSearch()
        {
            var server = await LogIn();
            var messenger = new DevExpress.Mvvm.Messenger();
            var viewModel = PlayerNotificationViewModel.CreateNotification(messenger, new SessionContext(server), new PlayerNotificationService(server, messenger));
            var users = viewModel.FindMultiUsersViewModel;

            // Load fills the view model from the server before the filter and the search are used.
            await viewModel.Load();
            viewModel.SendMessageTypeGroupViewModel.InAppMessageChecked = true;
            viewModel.SendMessageTypeGroupViewModel.SelectedOnlineTypes = new[] { PlayerNotificationType.Tables };
            viewModel.SelectedFilterType = PlayerNotificationFilterType.SpecificPlayers;
            // Two terms: the exact name bob and the wildcard b*. The test expects bob to be added
            // straight away (AddedUsers is 1) and the found list to hold only bill, so a user
            // already added is not offered again.
            users.FilterMask = "bob, b*";
            users.FindCommand.Execute(null);
            // The search runs in the background; FoundUsers stays null until it has answered.
            for (var i = 0; i < 100 && users.FoundUsers == null; i++)
            {
                await Task.Delay(20);
            }
            Assert.Equal(new[] { "bill" }, users.FoundUsers.Select(user => user.User.Name));
            Assert.Equal(1, users.AddedUsers);
            // Adding is refused while nothing in the found list is selected.
            Assert.False(users.AddToSelectedCommand.CanExecute(null));

            users.SelectedFoundUsers.Add(users.FoundUsers[0]);
            users.AddToSelectedCommand.Execute(null);
            viewModel.MessageContentViewModel.DefaultLanguageLocalizedContentViewModel.MessageText = "Hello";
            // Saving is not awaited, so the loop polls the list until a row appears.
            viewModel.SaveCommand.Execute(null);

            BLPlayerNotificationListItem saved = null;
            for (var i = 0; i < 100 && saved == null; i++)
            {
                await Task.Delay(20);
                saved = (await SimplifiedServiceCall.AsyncCallTask(PlayerNotificationMethodIds.GET_PLAYER_NOTIFICATIONS, server, new object[0], typeof(BLPlayerNotificationListItem)))
                    .Objects.OfType<BLPlayerNotificationListItem>().SingleOrDefault();
            }
            Assert.Equal("Hello", saved.Message);
            // Players come back in the order they were added: bob from the search text, then bill
            // from the selection.
            Assert.Equal(new[] { "bob", "bill" }, saved.Filter.Players.Select(player => player.Name));
        }

        [Fact]
        public async Task ViewedNotificationIsNotSentAgain()
        {
            var server = await LogIn();
            var messenger = new DevExpress.Mvvm.Messenger();
            var service = new PlayerNotificationService(server, messenger);

            // n1 exists only as a sending in the seeded history. Opened for viewing it cannot be
            // saved, so it is not sent again, while opened for editing it can be.
            Assert.False(PlayerNotificationViewModel.ViewNotification(messenger, new SessionContext(server), service, new BLBaseGUID("n1")).SaveCommand.CanExecute(null));
            Assert.True(PlayerNotificationViewModel.EditNotification(messenger, new SessionContext(server), service, new BLBaseGUID("n1")).SaveCommand.CanExecute(null));
        }

        [Fact]
        public async Task EditedNotificationShowsItsRuleAndWarnsOfSessionConditionsForPush()
        {
            var server = await LogIn();
            var messenger = new DevExpress.Mvvm.Messenger();
            var service = new PlayerNotificationService(server, messenger);
            // Targets rule r2, which the seed marks userSessionDependent, and passes no rule name.
            var sent = new PlayerNotification(null, new[] { PlayerNotificationType.Tables }, new PlayerNotificationFilter(new BLBaseGUID("r2"), null),
                new PlayerNotificationSchedule(PlayerNotificationScheduleType.OnSpecificDate, new DateTime(2030, 1, 2), default, new TimeSpan[0]),
                new FileStorageItem(null), new FileStorageItem(null), new[] { new PlayerNotificationText(LanguageCode.English, "Hola", null, null) });

            Assert.True(await service.PlayerNotificationRepository.SetPlayerNotification(sent));

            var list = await SimplifiedServiceCall.AsyncCallTask(PlayerNotificationMethodIds.GET_PLAYER_NOTIFICATIONS, server, new object[0], typeof(BLPlayerNotificationListItem));
            var item = (BLPlayerNotificationListItem)list.Objects.Single();
            var viewModel = PlayerNotificationViewModel.EditNotification(messenger, new SessionContext(server), service, item.Guid);

            await viewModel.Load();

            var rules = viewModel.PlayerAccessRulesViewModel;
            // Only rules of the Player user type are offered, in this order, so r3 is left out.
            Assert.Equal(new[] { "VIP", "From Spain" }, rules.Items.Select(rule => rule.Value));
            Assert.Equal(PlayerNotificationFilterType.PlayersByRule, viewModel.SelectedFilterType);
            Assert.Equal("From Spain", rules.SelectedItem.Value);
            // With only an in-app type chosen, the session-dependent rule raises nothing.
            Assert.Empty(rules.GetErrors(nameof(rules.SelectedItem)));

            viewModel.SendMessageTypeGroupViewModel.PushMessageChecked = true;
            viewModel.SendMessageTypeGroupViewModel.SelectedPushTypes = new[] { PlayerNotificationType.PushAndroid };
            // Adding an Android push turns the same rule into a warning. Warnings appear in
            // GetErrors but do not set HasErrors.
            Assert.Equal(ErrorType.Warning, Assert.Single(rules.GetErrors(nameof(rules.SelectedItem))).ErrorType);
            Assert.False(rules.HasErrors);

            // Rule r1 is not session-dependent, so switching to it clears the warning.
            rules.SelectedKey = new BLBaseGUID("r1");
            Assert.Empty(rules.GetErrors(nameof(rules.SelectedItem)));

            // Having no rule while filtering by rule is a real error.
            rules.SelectedKey = null;
            Assert.True(rules.HasErrors);
            // After switching to specific players the rule is no longer required, but the error
            // clears only when the property is validated again.
            viewModel.SelectedFilterType = PlayerNotificationFilterType.SpecificPlayers;
            rules.Validate(nameof(rules.SelectedItem));
            Assert.False(rules.HasErrors);
        }

        [Fact]
        public async Task HistoryHasOnlyTheSendingsOfTheNotification()
        {
            var server = await LogIn();

            // History for n1 only; the seed also holds a sending for n2.
            var history = await new PlayerNotificationRepository(server).GetHistory(new BLBaseGUID("n1"));
            var sending = Assert.Single(history.Value);

            Assert.Equal("VIP", sending.RuleName);
            Assert.Equal(new[] { PlayerNotificationType.Tables }, sending.SendTo);
            Assert.Equal("Hi", sending.Messages[LanguageCode.English]);
            // No icon image was seeded for the sending, so the icon item carries no bytes.
            Assert.Null(sending.Icon.Bytes);
        }
    }
}
