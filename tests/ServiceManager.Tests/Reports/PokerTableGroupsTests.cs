/*
 * Tests the poker table group editor end to end. A new group is built in PokerTableGroupViewModel,
 * validated, saved to a ServerStandIn, read back both as the report's business row and as the raw
 * transport object, and then enabled through the report's actions. A second test opens a row of
 * the shipped seed the way the report's default action does, renames it and checks the list. Saves
 * are signalled through the view model's Saved event, which the tests route into a
 * TaskCompletionSource so they can await it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PokerGames;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class PokerTableGroupsTests
    {
        [Fact]
        public async Task NewTableGroupIsSavedWithItsOptionsAndRestrictionsAndIsEnabledFromTheTableGroupsReport()
        {
            var seed = Path.GetTempFileName();

            // Seed with the ALL_IN_CASHOUT feature, two game types, one jackpot and one rule for
            // the table access area. The preset allows all-in cashout only for game type g2,
            // Omaha, and the operator may enable and disable groups.
            File.WriteAllText(seed, """
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Enable poker table group", "Disable poker table group" ] } ],
                  "features": [ "ALL_IN_CASHOUT" ],
                  "objects": {
                    "TSessionConstant": [ { "group": "UserTypes", "name": "Player", "id": { "id": "u-player" } }, { "group": "UserAccessAreas", "name": "PokerTable", "id": { "id": "a-table" } } ],
                    "TDictionary": [
                      { "name": "DYID_POKER_GAME_TYPES", "items": [ { "id": { "id": "g1" }, "value": "Hold'em" }, { "id": { "id": "g2" }, "value": "Omaha" } ] },
                      { "name": "DYID_CHAT_ACCESSIBILITY", "items": [ { "id": { "id": "c1" }, "value": "All" } ] },
                      { "name": "DYID_BAD_BEAT_JACKPOTS", "items": [ { "id": { "id": "j1" }, "value": "Main" } ] } ],
                    "TAccessRuleItem": [ { "guid": { "id": "r1" }, "name": "VIP", "userType": { "id": "u-player" }, "accessAreas": [ { "id": "a-table" } ] } ],
                    "TPokerTableGroupPresets": [ { "anonymizeForObservers": true, "allInCashoutGameTypes": [ { "id": "g2" } ] } ]
                  }
                }
                """);
            // The Guid makes the connection name unique on every run.
            var server = new ServerConnect("tablegroups-" + Guid.NewGuid(), "local", new ServerStandIn(seed));

            Assert.True(await server.Login("admin", "secret"));

            var viewModel = new PokerTableGroupViewModel(server);
            var saved = new TaskCompletionSource<bool>();
            var cashout = viewModel.Options.AllInCashoutViewModel;
            var password = viewModel.Restrictions.PasswordViewModel;

            // Saved reports whether the save succeeded; SetResult lets the test await it after
            // SaveCommand.
            viewModel.Saved += saved.SetResult;
            await viewModel.Load();

            // Before a game type is chosen, cashout is disabled and its tooltip names the game
            // types taken from the preset.
            Assert.Equal((false, "All-in cashout is offered for  and Omaha NL/PL"), (cashout.OptionEnabled, cashout.DisabledOptionTooltip));

            // Choosing Omaha enables cashout so CheckOptionCommand can tick it. Password and
            // jackpot are switched on without values so that validation fails.
            viewModel.SelectedGameType = new BLBaseGUID("g2");
            cashout.CheckOptionCommand.Execute(null);
            password.OptionChecked = true;
            viewModel.Options.BadBeatJackpotViewModel.OptionChecked = true;

            Assert.True(cashout.OptionChecked);
            // Three errors are expected, one each: the empty name, the missing password and the
            // unchosen jackpot.
            Assert.False(viewModel.Validate());
            Assert.Single(viewModel.GetErrors(nameof(viewModel.Name)));
            Assert.Single(password.PasswordEditViewModel.GetErrors("Password"));
            Assert.Single(viewModel.Options.BadBeatJackpotViewModel.BadBeatJackpotSingleSelectionViewModel.GetErrors("SelectedKey"));

            viewModel.Name = "Evening";
            password.PasswordEditViewModel.Password = "pw";
            viewModel.Options.BadBeatJackpotViewModel.SetJackpotId(new BLBaseGUID("j1"));
            // Rule r1 becomes the take-seat restriction and is stored as accessRule.
            viewModel.Restrictions.TakeSeatViewModel.SelectedKey = new BLBaseGUID("r1");
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);

            // Loads through the descriptor's method twice. The first result is mapped to
            // BLPokerTableGroup, where the game type reads by its dictionary value. The second
            // comes raw from the transport, where ids, password and attribute names appear as
            // stored.
            var descriptor = new PokerGamesFolder().ReportTree.OfType<PokerTableGroupsDescriptor>().Single();
            var group = (BLPokerTableGroup)(await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType)).Objects.Single();
            var stored = (TPokerTableGroup)server.Transport.Call(descriptor.LoadingMethodId.Name, new object[0]).Objects.Single();

            // A newly saved group starts disabled.
            Assert.Equal(("Evening", "Omaha", false), (group.Name, group.GameType, group.Enabled));
            Assert.Equal(("AllInCashout", "j1", "pw", "r1", true), (string.Join(",", stored.attributes), stored.jackpot.id, stored.password, stored.accessRule.id, stored.hideTable));

            var enable = (IAction)descriptor.ActionTree.OfType<EnablePokerTableGroup>().Single();
            var disable = (IAction)descriptor.ActionTree.OfType<DisablePokerTableGroup>().Single();
            var args = new ActionArgs(new SelectionController(group));

            // For a disabled group only Enable is offered.
            Assert.Equal((ActionState.Normal, ActionState.Disabled), (enable.CheckActionState(args), disable.CheckActionState(args)));

            // Call does not wait for the server, so the loop re-reads the raw group until it is
            // enabled or about two seconds pass.
            enable.Call(args);

            for (var wait = 0; !((TPokerTableGroup)server.Transport.Call(descriptor.LoadingMethodId.Name, new object[0]).Objects.Single()).enabled && wait < 100; wait++)
            {
                await Task.Delay(20);
            }

            var enabled = (BLPokerTableGroup)(await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[0], descriptor.TargetObjectType)).Objects.Single();

            // Once the group is enabled the states swap and only Disable is offered.
            Assert.Equal((ActionState.Disabled, ActionState.Normal), (enable.CheckActionState(new ActionArgs(new SelectionController(enabled))), disable.CheckActionState(new ActionArgs(new SelectionController(enabled)))));
        }

        [Fact]
        public async Task ARowOfTheShippedServerOpensItsBoostGroupWhoseEditIsSavedInTheList()
        {
            var server = await StandInLogin.LogIn(StandInLogin.ShippedSeed);
            var descriptor = new ServerExplorerDescriptor().ReportTree.OfType<PokerGamesFolder>().Single().ReportTree.OfType<PokerTableGroupsDescriptor>().Single();
            // Picks the row by name and builds the editor from that row and a selection holding
            // it, the same path as the descriptor's default action.
            var group = CommManagersTests.OpenList(descriptor, server).Cast<BLPokerTableGroup>().Single(row => row.Name == "PLO 0.25/0.50");
            var viewModel = OpenPokerTableGroupAction.CreateViewModel(group, new SelectionController(group));
            var saved = new TaskCompletionSource<bool>();

            Assert.Equal(typeof(OpenPokerTableGroupAction), descriptor.DefaultActionType);
            viewModel.Saved += saved.SetResult;
            await viewModel.Load();

            // The loaded editor holds game type and access as keys (omaha, chat-seated) and shows
            // the pool restriction.
            Assert.Equal(("PLO 0.25/0.50", "omaha", "pool", "chat-seated"), (viewModel.Name, viewModel.SelectedGameType.Value, viewModel.Restrictions.TableOrPoolString, viewModel.Restrictions.SelectedAccess.Value));
            // The group as a whole is editable, yet cashout is read-only and the password option
            // is hidden for it.
            Assert.Equal((false, true, true, false), (viewModel.IsReadOnly, viewModel.Options.AnonymizeForObservers, viewModel.Options.AllInCashoutViewModel.IsReadOnly, viewModel.Restrictions.PasswordViewModel.OptionVisible));

            viewModel.Name = "PLO 0.50/1.00";
            viewModel.SaveCommand.Execute(null);
            Assert.True(await saved.Task);

            var rows = CommManagersTests.OpenList(descriptor, server).Cast<BLPokerTableGroup>().ToList();
            var edited = rows.Single(row => row.Guid.Value == group.Guid.Value);

            // The list still has three rows, so the edit replaced the row in place. Its game type
            // reads Omaha by dictionary value, and the group stays enabled and boosted.
            Assert.Equal((3, "PLO 0.50/1.00", "Omaha", true, true), (rows.Count, edited.Name, edited.GameType, edited.Enabled, edited.Boost));
        }
    }
}
