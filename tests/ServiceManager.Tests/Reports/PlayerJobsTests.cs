/*
 * Checks player comment, transfer, avatar, predefined avatar pack and monthly spend features
 * against a server built from one seed file written once for the class. LogIn connects through
 * StandInLogin over that seed. Load fetches a report's rows with the descriptor's loading method
 * id and target type. State asks an action whether it is enabled for a given selection. Session
 * constants and dictionaries in the seed give the transfer, avatar and pack statuses their display
 * names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.MonthlySpend;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.P2PTransfers.PlayerToPlayerTransfer;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using Xunit;

namespace ServiceManager.Tests
{
    public class PlayerJobsTests
    {
        /// <summary>
        /// Static readonly, so the seed file is written once when the class is first used and every
        /// test logs in over the same path.
        /// </summary>
        private static readonly string SeedPath = WriteSeed();


        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            // Permissions cover editing and deleting comments and approving transfers and avatars.
            // Comment c1 has author ann and c2 has no admin. Transfer tr1 is pending and tr2
            // approved. Avatars are custom awaiting, custom rejected, non-custom awaiting and
            // custom approved. Pack p1 is already in the predefined settings.
            File.WriteAllText(path, """
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Edit player comment (Player Explorer)", "Delete player comment (Player Explorer)",
                    "Approve player to player transfer", "Approve avatar" ] } ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "TransferStatuses", "name": "Pending", "id": { "id": "t-pending" } },
                      { "group": "TransferStatuses", "name": "Approved", "id": { "id": "t-approved" } },
                      { "group": "TransferStatuses", "name": "Cancelled", "id": { "id": "t-cancelled" } },
                      { "group": "AvatarStatuses", "name": "Awaiting", "id": { "id": "a-awaiting" } },
                      { "group": "AvatarStatuses", "name": "Rejected", "id": { "id": "a-rejected" } },
                      { "group": "AvatarStatuses", "name": "Approved", "id": { "id": "a-approved" } },
                      { "group": "AvatarsPackStatusIds", "name": "Unpublished", "id": { "id": "s0" } },
                      { "group": "AvatarsPackStatusIds", "name": "Published", "id": { "id": "s1" } },
                      { "group": "AvatarsPackStatusIds", "name": "Archived", "id": { "id": "s2" } },
                      { "group": "AvatarsPackStatusIds", "name": "Deleted", "id": { "id": "s3" } } ],
                    "TDictionary": [
                      { "name": "DYID_TRANSFER_STATUS", "items": [ { "id": { "id": "t-pending" }, "value": "Pending" }, { "id": { "id": "t-approved" }, "value": "Approved" } ] },
                      { "name": "DYID_AVATAR_STATUS", "items": [ { "id": { "id": "a-awaiting" }, "value": "Awaiting" }, { "id": { "id": "a-approved" }, "value": "Approved" } ] },
                      { "name": "DYID_AVATARS_PACK_STATUS", "items": [ { "id": { "id": "s0" }, "value": "Unpublished" }, { "id": { "id": "s1" }, "value": "Published" },
                        { "id": { "id": "s2" }, "value": "Archived" }, { "id": { "id": "s3" }, "value": "Deleted" } ] } ],
                    "TAvatarsPackListItem": [ { "guid": { "id": "p1" }, "name": "Animals", "status": { "id": "s1" }, "timezone": { "id": "Europe/Paris" }, "publishDate": "2024-05-01T08:00:00", "plannedPublishDate": "2024-05-01T06:00:00Z", "avatars": [] },
                      { "guid": { "id": "p2" }, "name": "Cars", "status": { "id": "s0" }, "timezone": { "id": "Europe/Paris" }, "publishDate": "2024-05-01T08:00:00", "plannedPublishDate": "2024-05-01T06:00:00Z", "avatars": [] } ],
                    "TPredefinedAvatarsSettingsPack": [ { "guid": { "id": "p1" } } ],
                    "TUser": [
                      { "guid": { "id": "u-admin" }, "name": "admin" },
                      { "guid": { "id": "u-bob" }, "name": "bob", "shortId": 42 } ],
                    "TPlayerComment": [
                      { "guid": { "id": "c1" }, "admin": { "guid": { "id": "u-other" }, "name": "ann" }, "player": { "guid": { "id": "u-bob" }, "name": "bob", "shortId": 42 },
                        "comment": "Asked for a bonus", "date": "2024-05-01T10:00:00Z" },
                      { "guid": { "id": "c2" }, "player": { "guid": { "id": "u-bob" }, "name": "bob", "shortId": 42 }, "comment": "Self-excluded", "date": "2024-05-02T10:00:00Z" } ],
                    "TPlayerToPlayerTransfer": [
                      { "guid": { "id": "tr1" }, "sender": { "name": "bob" }, "receiver": { "name": "eve" }, "amount": { "amount": 25.5 }, "status": { "id": "t-pending" } },
                      { "guid": { "id": "tr2" }, "sender": { "name": "eve" }, "receiver": { "name": "bob" }, "amount": { "amount": 5 }, "status": { "id": "t-approved" } } ],
                    "TCustomAvatar": [
                      { "guid": { "id": "av1" }, "player": { "name": "bob" }, "custom": true, "status": { "id": "a-awaiting" } },
                      { "guid": { "id": "av2" }, "player": { "name": "eve" }, "custom": true, "status": { "id": "a-rejected" } },
                      { "guid": { "id": "av3" }, "player": { "name": "joe" }, "custom": false, "status": { "id": "a-awaiting" } },
                      { "guid": { "id": "av4" }, "player": { "name": "kim" }, "custom": true, "status": { "id": "a-approved" } } ],
                    "TMonthlySpendRecord": [
                      { "guid": { "id": "m1" }, "playerGuid": { "id": "u-bob" }, "playerLogin": "bob", "shortId": 42, "face": "web",
                        "actualMonthlySpend": { "amount": 120 }, "estimatedMonthlySpend": { "amount": 300 } } ]
                  }
                }
                """);

            return path;
        }

        private static Task<ServerConnect> LogIn()
        {
            return StandInLogin.LogIn(SeedPath, "local");
        }

        private static async Task<List<T>> Load<T>(IServer server, ReportDescriptor descriptor)
        {
            // Calls with no arguments and the descriptor's target type, then casts every object to
            // T; a type mismatch throws InvalidCastException.
            var list = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType);

            return list.Objects.Cast<T>().ToList();
        }

        private static ActionState State(object action, params BLBase[] selected)
        {
            // The action arrives as object and is cast to IAction, so passing anything else
            // throws; the selection is wrapped in a SelectionController.
            return ((IAction)action).CheckActionState(new ActionArgs(new SelectionController(selected)));
        }

        [Fact]
        public async Task EditedCommentKeepsAuthorAndDateAndNewCommentIsTheOperators()
        {
            var server = await LogIn();
            var comments = await Load<BLPlayerComment>(server, new PlayerCommentsDescriptor());
            var action = new EditCommentAction();

            // c2 has no admin in the seed and is shown with the login "System".
            Assert.Equal(new[] { "ann", "System" }, comments.Select(comment => comment.AdminLogin));
            Assert.Equal(42, comments[0].ShortId.Value);

            // Wraps the loaded comment for editing and changes only its text.
            var edited = new BLPlayerCommentEditable(comments[0]) { Comment = "Asked twice" };
            var saved = (BLPlayerComment)(await action.Save(edited)).Objects.Single();

            Assert.Equal(comments[0].Guid, saved.Guid);
            Assert.Equal(("ann", "bob", "Asked twice"), (saved.AdminLogin, saved.PlayerLogin, saved.Comment));
            // Editing must not change the original date.
            Assert.Equal(comments[0].Date, saved.Date);

            // Built with the operator's login and the first comment's player, so the new comment's
            // author is admin.
            var added = (BLPlayerComment)(await action.Save(new BLPlayerCommentEditable("admin", comments[0].Player, server) { Comment = "Called" })).Objects.Single();

            Assert.Equal(("admin", "bob", "Called"), (added.AdminLogin, added.PlayerLogin, added.Comment));
            // Two seeded comments plus one added make 3, which shows that the edit updated c1 in
            // place.
            Assert.Equal(3, (await Load<BLPlayerComment>(server, new PlayerCommentsDescriptor())).Count);
        }

        [Fact]
        public async Task CommentWithoutAdminCannotBeDeleted()
        {
            var server = await LogIn();
            var comments = await Load<BLPlayerComment>(server, new PlayerCommentsDescriptor());

            Assert.Equal(ActionState.Normal, State(new DeleteCommentAction(), comments[0]));
            // c2 has no author, so deleting it is disabled.
            Assert.Equal(ActionState.Disabled, State(new DeleteCommentAction(), comments[1]));
        }

        [Fact]
        public void OnlyPendingTransferCanBeApprovedAndApprovalEndsIt()
        {
            // Blocks on the login because this test is synchronous; the WinFormsContext is needed
            // for the approval's confirmation message.
            var server = LogIn().Result;
            using var context = WinFormsContext.Install();
            // Rows come from an opened list, so the status change below shows up in these same
            // objects; transfers[0] is the pending tr1.
            var transfers = CommManagersTests.OpenList(new PlayerToPlayerTransfersDescriptor(), server);
            var approve = new PlayerToPlayerTransfersDescriptor().ActionTree.OfType<ApproveP2PTransferAction>().Single();
            var pending = (BLPlayerToPlayerTransfer)transfers[0];

            Assert.Equal(("bob", "eve", 25.5m, "Pending"), (pending.Sender, pending.Receiver, pending.Amount.Value, pending.Status.ToString()));
            // tr2 is already approved, so approval is disabled for it.
            Assert.Equal(ActionState.Disabled, State(approve, transfers[1]));

            // Answers Yes to the confirmation the approval shows.
            WinFormsContext.AnswerNextMessage(DialogResult.Yes);
            approve.Call(new ActionArgs(new SelectionController(pending)));
            // Approval finishes asynchronously, so the test waits until the listed row shows
            // Approved.
            WinFormsContext.WaitFor(() => ((BLPlayerToPlayerTransfer)transfers[0]).Status.ToString() == "Approved");

            // Once approved, the transfer cannot be approved again.
            Assert.Equal(ActionState.Disabled, State(approve, transfers[0]));
            transfers.Clear();
        }

        [Fact]
        public async Task OnlyCustomAwaitingOrRejectedAvatarsCanBeApproved()
        {
            var server = await LogIn();
            var avatars = await Load<CustomAvatarsReport>(server, new CustomAvatarsDescriptor());
            // The custom avatars descriptor has exactly one action, the approval.
            var approve = new CustomAvatarsDescriptor().ActionTree.Single();

            // av1 is custom awaiting and av2 custom rejected, so approval is enabled. Adding av3
            // (not custom) or av4 (already approved) disables it, since every selected row must
            // qualify.
            Assert.Equal(ActionState.Normal, State(approve, avatars[0], avatars[1]));
            Assert.Equal(ActionState.Disabled, State(approve, avatars[0], avatars[2]));
            Assert.Equal(ActionState.Disabled, State(approve, avatars[3], avatars[0]));
        }

        [Fact]
        public async Task PredefinedPacksAreAddedOnceAndSavedInTheirOrder()
        {
            var server = await LogIn();
            var repository = new AvatarsPackRepository(server);
            var viewModel = new PredefinedAvatarsSettingsViewModel(repository, new SessionContext(server), new AvatarsPackService(server));
            var saved = new TaskCompletionSource<bool>();
            // The Saved event completes the task with the flag it passes.
            viewModel.Saved += saved.SetResult;

            await viewModel.Load();

            // Every pack is offered, while the settings start with only p1 from the seed, shown by
            // its status name.
            Assert.Equal(new[] { "Animals", "Cars" }, viewModel.PackItems.Select(item => item.Value));
            Assert.Equal("Published", viewModel.SettingPacks.Single().StatusName);

            // p1 is already in the settings and p2 is new; the polling loop below expects exactly
            // two packs.
            viewModel.AddPackCommand.Execute(new BLBaseGUID("p1"));
            viewModel.AddPackCommand.Execute(new BLBaseGUID("p2"));

            // Adding runs asynchronously, so this polls up to 100 times at 20 ms (about 2 seconds)
            // for the second pack.
            for (var wait = 0; viewModel.SettingPacks.Count < 2 && wait < 100; wait++)
            {
                await Task.Delay(20);
            }

            // Moves Cars to the front so the saved order differs from the order of adding.
            viewModel.SettingPacks.Move(1, 0);
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            // Settings read back keep the new order, and each pack keeps its own status.
            Assert.Equal(new[] { ("Cars", AvatarsPackStatus.Unpublished), ("Animals", AvatarsPackStatus.Published) },
                (await repository.GetSettings()).Value.Select(pack => (pack.Name, pack.Status)));
            // Unregisters the view model so it no longer receives reload notifications after the
            // test.
            ReloadNotifyManager.Instance.Unregister(viewModel);
        }

        [Fact]
        public async Task MonthlySpendRowLinksToItsPlayer()
        {
            var server = await LogIn();
            var record = (await Load<BLMonthlySpendRecord>(server, new MonthlySpendDescriptor())).Single();

            Assert.Equal((300m, 120m, "web"), (record.EstimatedMonthlySpend.Value, record.ActualMonthlySpend.Value, record.Face));
            Assert.Equal("bob", record.PlayerLogin.ToString());
            // DefaultExplorer names the PlayerLogin property, so opening the row leads to its
            // player.
            Assert.Equal(nameof(record.PlayerLogin), record.DefaultExplorer);
        }
    }
}
