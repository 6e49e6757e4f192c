/*
 * Drives the player-group management form against a server built over a JSON seed file. Each UI
 * test writes a seed with WriteSeed and logs in through LoggedIn. It then opens the form through
 * the report action, using a Controller whose single selected Row names the group to show, and
 * reads or edits the form's controls by name. Results are checked by reading groups back through
 * GET_PLAYER_GROUPS, so the seed, the form and the assertions all share one server per test. Each
 * UI test installs a WinFormsContext before opening a form, because OpenForm, WaitFor and the
 * modal-window steps depend on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;
using static ServiceManager.Tests.WinFormsContext;

// Mono's WinForms and GDI+ are not safe to start from two threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceManager.Tests
{
    [Collection("WinForms")]
    public class PlayerGroupsTests
    {
        /// <summary>
        /// The explorer as an action sees it: a server and one selected row.
        /// </summary>
        internal class Controller : IController
        {
            /// <summary>
            /// Keeps the server and wraps the one row in an array, so FirstSelectedObject always
            /// reads index 0 and the action always sees exactly one selection.
            /// </summary>
            public Controller(ServerConnect server, BLBase selected)
            {
                CurrentServer = server;
                SelectedObjects = new[] { selected };
            }

            /// <summary>
            /// Filled only by OpenObject, so a test can see which objects the action asked the
            /// explorer to open.
            /// </summary>
            public List<BLBase> Opened { get; } = new List<BLBase>();

            public ServerConnect CurrentServer { get; }

            /// <summary>
            /// The action is given no node, navigator, report context, link manager or root object,
            /// so any path that reads them gets null.
            /// </summary>
            public BLNode CurrentNode => null;

            public BLBase FirstSelectedObject => SelectedObjects[0];

            public IReadOnlyList<BLBase> SelectedObjects { get; }

            public GridNavigatorView GridNavigator => null;

            public string ExplorerName => "Server Explorer";

            public IReportContext CurrentReportContext => null;

            public ILinksManager LinksManager => null;

            public object GetRootObject() => null;

            public void OpenServer(BLBase obj)
            {
            }

            public void RefreshSelectedObject()
            {
            }

            public void OpenObject(BLBase obj, bool readOnly) => Opened.Add(obj);

            public bool IsRootObject(ILinkValue value) => false;
        }

        /// <summary>
        /// Carries nothing but a guid id; OpenForm uses it to tell the form which group to select,
        /// and in these tests an unknown id such as "none" ends with the first group shown.
        /// </summary>
        internal class Row : BLBase
        {
            public Row(string id, IServer server)
                : base(new TBaseObject { guid = new TGuid { id = id } }, server)
            {
            }
        }

        /// <summary>
        /// Builds a type name with namespace and assembly but no version, for example
        /// "…TSetStatusPlayerGroupTriggerAction, AssemblyName". The seed's "$type" fields need it
        /// so the matching trigger-action subclass is rebuilt.
        /// </summary>
        private static string TypeName<T>() => typeof(T).FullName + ", " + typeof(T).Assembly.GetName().Name;

        internal static string Dictionary(string name, params string[] items)
        {
            // Each item is written as "id=value" and split on '=': "s2=VIP" becomes { "id": {
            // "id": "s2" }, "value": "VIP" }. An item without '=' throws at Split('=')[1], and
            // text after a second '=' is dropped. With no items the list is empty.
            return $$"""{ "name": "{{name}}", "items": [ {{string.Join(", ", items.Select(item => $$"""{ "id": { "id": "{{item.Split('=')[0]}}" }, "value": "{{item.Split('=')[1]}}" }"""))}} ] }""";
        }

        private static string WriteSeed(string groups)
        {
            var path = Path.GetTempFileName();

            // The seed has an operator holding the permission the form needs, and the
            // PLAYER_NOTIFICATION feature. It also holds the dictionaries that ids are shown
            // through (status s2 as "VIP", field Deposits as "Total deposits"), the caller's
            // groups and one usage of g1. The groups text is placed between brackets, so it must
            // be comma-separated objects or empty.
            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Manage player groups" ] } ],
                  "features": [ "PLAYER_NOTIFICATION" ],
                  "objects": {
                    "TDictionary": [
                      {{Dictionary("DYID_PLAYER_STATUSES", "s1=Regular", "s2=VIP")}},
                      {{Dictionary("DYID_EMAIL_TEMPLATES", "e1=Welcome")}},
                      {{Dictionary("DYID_BONUS_SETTING_TYPES", "b1=Flat amount")}},
                      {{Dictionary("DYID_PLAYER_GROUP_USAGE_TYPES", "u1=Promotion")}},
                      {{Dictionary("DYID_PLAYER_GROUP_CONDITION_FIELDS", "Deposits=Total deposits")}} ],
                    "{{typeof(TPlayerGroup).FullName}}": [ {{groups}} ],
                    "{{typeof(TPlayerGroupUsage).FullName}}": [
                      { "guid": { "id": "p1" }, "playerGroup": { "id": "g1" }, "type": { "id": "u1" }, "name": "Summer promo" } ]
                  }
                }
                """);

            return path;
        }

        /// <summary>
        /// g1 "Whales" has an inclusion condition and two include actions: set status s2, and a
        /// bonus under its own condition. Its exclude action targets group g2, which is marked
        /// Deleted. g3 "Newcomers" notifies with template e9, which is absent from the templates
        /// dictionary and flagged deleted. The first test relies on that flag to block saving, and
        /// the last one replaces the template.
        /// </summary>
        private static readonly string Groups = $$"""
            { "guid": { "id": "g1" }, "name": "Whales", "autoInclusionConditions": "[Deposits] > 1000",
              "actionsOnInclude": [
                { "$type": "{{TypeName<TSetStatusPlayerGroupTriggerAction>()}}", "playerStatus": { "id": "s2" } },
                { "$type": "{{TypeName<TGiveBonusPlayerGroupTriggerAction>()}}", "actionCondition": "[Deposits] > 5000",
                  "bonusesSettings": [ { "type": { "id": "b1" }, "amount": 25 } ] } ],
              "actionsOnExclude": [
                { "$type": "{{TypeName<TExcludeFromGroupPlayerGroupTriggerAction>()}}", "group": { "guid": { "id": "g2" }, "name": "Old", "objectStatus": "Deleted" } } ] },
            { "guid": { "id": "g3" }, "name": "Newcomers",
              "actionsOnInclude": [ { "$type": "{{TypeName<TNotificationPlayerGroupTriggerAction>()}}", "emailTemplateGuid": { "id": "e9" }, "emailTemplateDeleted": true } ] }
            """;

        internal static ServerConnect LoggedIn(string seedPath)
        {
            // A new Guid in the name gives each call a distinct server name; the seed path is the
            // only data source.
            var server = new ServerConnect("groups-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(seedPath));

            // Blocks on the login task, and the test stops here unless the seeded operator is
            // accepted.
            Assert.True(server.Login("admin", "secret").Result);

            return server;
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants because the second argument is true; Single throws if the
            // name is missing or repeated, so a renamed control fails here rather than later.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static List<TPlayerGroup> StoredGroups(IServer server)
        {
            // Reads groups from the server, not the form, so assertions see only what a save
            // actually stored; .Result blocks until the call returns.
            return SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_GROUPS, server).Result.Objects.Cast<TPlayerGroup>().ToList();
        }

        private static ManagePlayerGroupsForm OpenForm(ServerConnect server, string selectedId)
        {
            // Runs the report action the way the explorer would, with the selected row naming the
            // group to focus.
            new ManagePlayerGroupsReportAction().Call(new ActionArgs(new Controller(server, new Row(selectedId, server))));

            // Exactly one form of this type may be open, otherwise Single throws.
            var form = Application.OpenForms.OfType<ManagePlayerGroupsForm>().Single();
            // Callers read controls right after this returns, so the method waits until the save
            // button is enabled.
            WaitFor(() => Find<SimpleButton>(form, "saveSimpleButton").Enabled);

            return form;
        }

        [Fact]
        public void GroupsOpenWithTheSelectedOneAndAreSavedToTheServer()
        {
            using var context = Install();
            var server = LoggedIn(WriteSeed(Groups));
            var form = OpenForm(server, "g1");
            // The actions tree is the only TreeList directly inside the actions control, and
            // column 0 holds each node's rendered text.
            var actionsTreeList = Find<PlayerGroupActionsControl>(form, "playerGroupActionsControl").Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();

            Assert.Equal("Whales", Find<TextEdit>(form, "groupNameTextEdit").EditValue);
            // The seed holds one usage, p1, that points at g1, hence the count of 1.
            Assert.Equal("1 usages found", Find<PopupContainerEdit>(form, "usagesPopupContainerEdit").Text);
            Assert.Equal(new[] { "When a player is included", "When a player is excluded" },
                actionsTreeList.Nodes.Select(node => node[actionsTreeList.Columns[0]].ToString()));
            // Condition fields are shown by dictionary name, so "[Deposits] > 5000" renders as "IF
            // Total deposits > 5000", with the guarded action on a new line indented by two tabs.
            Assert.Equal(new[] { "Change player status to VIP" + Environment.NewLine, "IF Total deposits > 5000" + Environment.NewLine + "\t\tGive bonus (Flat amount = 25)" + Environment.NewLine },
                actionsTreeList.Nodes[0].Nodes.Select(node => node[actionsTreeList.Columns[0]].ToString()));
            // The exclude target g2 has objectStatus Deleted, so its text is wrapped in <s> tags.
            Assert.Equal("<s>Exclude from Old</s>", actionsTreeList.Nodes[1].Nodes.Single()[actionsTreeList.Columns[0]].ToString());

            Find<TextEdit>(form, "groupNameTextEdit").EditValue = "Sharks";
            Find<SimpleButton>(form, "saveSimpleButton").PerformClick();

            // The other group notifies with a deleted template, so nothing is saved until that is fixed.
            Assert.False(form.IsDisposed);
            // The server still has the seeded names, so the rename to "Sharks" never reached it.
            Assert.Equal(new[] { "Whales", "Newcomers" }, StoredGroups(server).Select(group => group.name));
            // The refused save left the form open, so it is closed here.
            form.Close();
        }

        [Fact]
        public void EditedGroupsReachTheServerAndDeletedOnesLeaveIt()
        {
            using var context = Install();
            // Two groups without actions; "none" matches neither, so the form shows the first,
            // Whales.
            var server = LoggedIn(WriteSeed($$"""{ "guid": { "id": "g1" }, "name": "Whales" }, { "guid": { "id": "g2" }, "name": "Minnows" }"""));
            var form = OpenForm(server, "none");
            var groupsControl = Find<PlayerGroupsControl>(form, "playerGroupsControl");
            var treeList = groupsControl.Controls.OfType<TreeList>().Single();
            // Reads the private bean field by reflection; renaming that field breaks this line at
            // run time, not at compile time.
            var bean = (ManagePlayerGroupsBean)typeof(ManagePlayerGroupsForm).GetField("bean", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

            Assert.Equal("Whales", Find<TextEdit>(form, "groupNameTextEdit").EditValue);
            // Adds an exclusion action to the shown group, Whales, straight through the bean
            // without the action window.
            bean.OnAddAction(PlayerGroupActionTriggerType.Exclusion, new BLResetCpCountersPlayerGroupTriggerAction { Amount = 7, ActionCondition = "[Deposits] < 10" });
            // The new group is named "New group 1" and becomes the shown group.
            Find<SimpleButton>(form, "addGroupSimpleButton").PerformClick();
            Assert.Equal("New group 1", Find<TextEdit>(form, "groupNameTextEdit").EditValue);

            // Order is now Whales, Minnows, New group 1, so index 1 selects Minnows.
            treeList.FocusedNode = treeList.Nodes[1];
            Assert.Equal("Minnows", Find<TextEdit>(form, "groupNameTextEdit").EditValue);
            // The form asks the operator first.
            groupsControl.Delete = () => true;
            // Calls the non-public delete handler declared on ListBoxStyledTreeListControl, with
            // null sender and arguments; the Delete hook set above answers yes without a dialog.
            typeof(ListBoxStyledTreeListControl).GetMethod("OnDeleteOpenLink", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(groupsControl, new object[] { null, null });
            Assert.Equal(new[] { "Whales", "New group 1" }, groupsControl.GetValues<BLPlayerGroup>().Select(group => group.Name));

            Find<SimpleButton>(form, "saveSimpleButton").PerformClick();
            // A successful save disposes the form, so disposal marks the end of the save.
            WaitFor(() => form.IsDisposed);

            var stored = StoredGroups(server);
            Assert.Equal(new[] { "Whales", "New group 1" }, stored.Select(group => group.name));
            // The business action BLResetCpCountersPlayerGroupTriggerAction is stored as
            // TResetCurrentCpCountersTriggerAction, with Amount 7 becoming compPoints and the
            // condition kept as text.
            var reset = Assert.IsType<TResetCurrentCpCountersTriggerAction>(stored[0].actionsOnExclude.Single());
            Assert.Equal(7, reset.compPoints);
            Assert.Equal("[Deposits] < 10", reset.actionCondition);
            // The added group had no seeded id, but its stored copy carries a guid.
            Assert.NotNull(stored[1].guid);
        }

        [Fact]
        public void WithoutGroupsTheFormStartsANewOne()
        {
            using var context = Install();
            // An empty groups text leaves the TPlayerGroup array empty, so the form starts with
            // "New group 1".
            var server = LoggedIn(WriteSeed(""));
            var form = OpenForm(server, "none");

            Assert.Equal("New group 1", Find<TextEdit>(form, "groupNameTextEdit").EditValue);
            // A name of a single space is refused: the form stays open after Save.
            Find<TextEdit>(form, "groupNameTextEdit").EditValue = " ";
            Find<SimpleButton>(form, "saveSimpleButton").PerformClick();
            Assert.False(form.IsDisposed);

            Find<TextEdit>(form, "groupNameTextEdit").EditValue = "VIP";
            Find<SimpleButton>(form, "saveSimpleButton").PerformClick();
            WaitFor(() => form.IsDisposed);

            Assert.Equal("VIP", StoredGroups(server).Single().name);
        }

        [Fact]
        public void ActionsKeepTheirValuesThroughTheTransportAndCopies()
        {
            // One action of each trigger type. The notification's condition has surrounding spaces
            // so that trimming can be seen.
            var transport = new TPlayerGroup
            {
                guid = new TGuid { id = "g1" },
                actionsOnInclude = new TPlayerGroupTriggerAction[]
                {
                    new TNotificationPlayerGroupTriggerAction { emailTemplateGuid = new TGuid { id = "e1" }, actionCondition = " [A] > 1 " },
                    new TSetStatusPlayerGroupTriggerAction { playerStatus = new TGuid { id = "s1" } },
                    new TGiveBonusPlayerGroupTriggerAction { bonusesSettings = new[] { new TAbstractBonusSetting { type = new TGuid { id = "b1" }, amount = 5 } } },
                    new TIncludeToGroupPlayerGroupTriggerAction { group = new TPlayerGroupName { guid = new TGuid { id = "g2" }, name = "Other" } },
                    new TExcludeFromGroupPlayerGroupTriggerAction { group = new TPlayerGroupName { guid = new TGuid { id = "g2" }, name = "Other" } },
                    new TResetCurrentCpCountersTriggerAction { compPoints = 3 }
                }
            };
            // No server object and no login are needed, because only conversions run.
            var server = new ServerConnect("copies", "http://localhost", null);
            // The BLPlayerGroup constructor taking a transport and a server is non-public, hence
            // Activator with NonPublic flags.
            var group = (BLPlayerGroup)Activator.CreateInstance(typeof(BLPlayerGroup), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { transport, server }, null);
            var actions = group.ActionsOnInclude;

            // Surrounding spaces are trimmed when the condition is loaded.
            Assert.Equal("[A] > 1", actions[0].ActionCondition);
            // Every action type's Clone must compare equal to the original.
            Assert.Equal(actions, actions.Select(action => action.Clone()));
            // Skip(1) leaves out the notification whose condition was trimmed; the other five must
            // serialize to identical JSON after the round trip.
            Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(group.CreateTransport().actionsOnInclude.Skip(1)),
                Newtonsoft.Json.JsonConvert.SerializeObject(transport.actionsOnInclude.Skip(1)));
            // Include and exclude actions aimed at the same group still compare unequal.
            Assert.NotEqual(actions[3], actions[4]);
            Assert.True(group.CheckActions());
        }

        private static void Choose(ComboBoxEdit comboBoxEdit, string text)
        {
            // Selects the item whose ToString equals text; FindIndex gives -1 when none matches,
            // which the next assertion reports.
            comboBoxEdit.SelectedIndex = comboBoxEdit.Properties.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == text);
            Assert.NotEqual(-1, comboBoxEdit.SelectedIndex);
        }

        private static void OnActionWindow(params Action<Form>[] steps)
        {
            // Hands the steps to OnModal, to be run on PlayerGroupActionForm windows when they are
            // shown modally.
            OnModal(form => form is PlayerGroupActionForm, steps);
        }

        [Fact]
        public void ActionWindowReplacesADeletedTemplateAndAddsCheckedActions()
        {
            using var context = Install();
            var server = LoggedIn(WriteSeed(Groups));
            // Opens on g3 "Newcomers", whose notification uses a deleted template.
            var form = OpenForm(server, "g3");
            var actionsControl = Find<PlayerGroupActionsControl>(form, "playerGroupActionsControl");
            var actionsTreeList = actionsControl.Controls.OfType<TreeList>().Single();
            var bean = (ManagePlayerGroupsBean)typeof(ManagePlayerGroupsForm).GetField("bean", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

            // Focuses the notification node, the first include action, so the edit link opens that
            // action.
            actionsTreeList.FocusedNode = actionsTreeList.Nodes[0].Nodes[0];
            OnActionWindow(window =>
            {
                // While an existing action is edited its trigger type is locked.
                Assert.False(Find<ComboBoxEdit>(window, "triggerTypeComboBoxEdit").Enabled);
                // The deleted template e9 is not among the choices, so nothing is selected at
                // first.
                Assert.Equal(-1, Find<ComboBoxEdit>(window, "valueComboBoxEdit").SelectedIndex);
                Choose(Find<ComboBoxEdit>(window, "valueComboBoxEdit"), "Welcome");
                Find<SimpleButton>(window, "okSimpleButton").PerformClick();
            });
            // Invokes the non-public link handler with a null sender and empty link arguments; the
            // action to edit comes from the focused node set above.
            typeof(PlayerGroupActionsControl).GetMethod("editActionRepositoryItemHyperLinkEdit_OpenLink", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(actionsControl, new object[] { null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null) });
            Assert.Equal("Send notification (Email template = Welcome)" + Environment.NewLine, actionsTreeList.Nodes[0].Nodes[0][actionsTreeList.Columns[0]].ToString());

            // The first step confirms a condition on the unknown field [Bogus]; the second step
            // then sets "[Deposits] > 1" and confirms again.
            OnActionWindow(
                window =>
                {
                    Choose(Find<ComboBoxEdit>(window, "triggerTypeComboBoxEdit"), "When a player is excluded");
                    Choose(Find<ComboBoxEdit>(window, "actionTypeComboBoxEdit"), "Include to group");
                    Choose(Find<ComboBoxEdit>(window, "valueComboBoxEdit"), "Whales");
                    Find<XtraConditionsControl>(window, "conditionsControl").SetConditions("[Bogus] > 1");
                    Find<SimpleButton>(window, "okSimpleButton").PerformClick();
                },
                window =>
                {
                    Find<XtraConditionsControl>(window, "conditionsControl").SetConditions("[Deposits] > 1");
                    Find<SimpleButton>(window, "okSimpleButton").PerformClick();
                });
            // Opens the action window that the steps above answer.
            bean.AddAction(form);
            // The new action sits under the exclusion trigger, Nodes[1], and its condition is
            // shown by the field's dictionary name.
            Assert.Equal("IF Total deposits > 1" + Environment.NewLine + "\t\tInclude to Whales", actionsTreeList.Nodes[1].Nodes[0][actionsTreeList.Columns[0]].ToString());

            Find<SimpleButton>(form, "saveSimpleButton").PerformClick();
            WaitFor(() => form.IsDisposed);

            var newcomers = StoredGroups(server).Single(group => group.name == "Newcomers");
            var notification = Assert.IsType<TNotificationPlayerGroupTriggerAction>(newcomers.actionsOnInclude.Single());
            // The replacement template is stored by id e1 and is no longer flagged as deleted.
            Assert.Equal("e1", notification.emailTemplateGuid.id);
            Assert.False(notification.emailTemplateDeleted);
            var include = Assert.IsType<TIncludeToGroupPlayerGroupTriggerAction>(newcomers.actionsOnExclude.Single());
            // The include action stores the chosen group by id g1, together with the corrected
            // condition.
            Assert.Equal("g1", include.group.guid.id);
            Assert.Equal("[Deposits] > 1", include.actionCondition);
        }
    }
}
