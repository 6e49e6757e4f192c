using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Rules;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;

namespace ServiceManager.Tests
{
    /// <summary>
    /// Shares the "WinForms" collection, so it never runs alongside the other tests of that
    /// collection.
    /// </summary>
    [Collection("WinForms")]
    public class PlayerGroupActionTests
    {
        /// <summary>
        /// Gives the type's full name and its assembly's short name, the form the seed's $type
        /// property holds to name the stored action class.
        /// </summary>
        private static string TypeName<T>() => typeof(T).FullName + ", " + typeof(T).Assembly.GetName().Name;

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            // The group's action sits in actionsOnInclude with bonus type b1 and amount 25. The
            // condition field dictionary gives Deposits the caption "Total deposits".
            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Manage player groups" ] } ],
                  "objects": {
                    "TDictionary": [
                      {{PlayerGroupsTests.Dictionary("DYID_PLAYER_STATUSES", "s1=Regular")}},
                      {{PlayerGroupsTests.Dictionary("DYID_EMAIL_TEMPLATES", "e1=Welcome")}},
                      {{PlayerGroupsTests.Dictionary("DYID_BONUS_SETTING_TYPES", "b1=Flat amount", "b2=Free spins")}},
                      {{PlayerGroupsTests.Dictionary("DYID_PLAYER_GROUP_USAGE_TYPES", "u1=Promotion")}},
                      {{PlayerGroupsTests.Dictionary("DYID_PLAYER_GROUP_CONDITION_FIELDS", "Deposits=Total deposits")}} ],
                    "{{typeof(TPlayerGroup).FullName}}": [
                      { "guid": { "id": "g1" }, "name": "Whales", "actionsOnInclude": [
                        { "$type": "{{TypeName<TGiveBonusPlayerGroupTriggerAction>()}}", "bonusesSettings": [ { "type": { "id": "b1" }, "amount": 25 } ] } ] } ]
                  }
                }
                """);

            return path;
        }

        [Fact]
        public void ActionWindowGivesOneBonusWithItsAmountThroughTheBonusSettings()
        {
            using var context = WinFormsContext.Install();
            var server = PlayerGroupsTests.LoggedIn(WriteSeed());
            new ManagePlayerGroupsReportAction().Call(new ActionArgs(new PlayerGroupsTests.Controller(server, new PlayerGroupsTests.Row("g1", server))));
            var form = Application.OpenForms.OfType<ManagePlayerGroupsForm>().Single();
            WinFormsContext.WaitFor(() => PlayerGroupsTests.Find<SimpleButton>(form, "saveSimpleButton").Enabled);
            var actionsControl = PlayerGroupsTests.Find<PlayerGroupActionsControl>(form, "playerGroupActionsControl");
            var actionsTreeList = actionsControl.Controls.OfType<TreeList>().Single();

            // The first child of the first node is the seeded give-bonus action, and focusing it
            // makes the edit link open that action.
            actionsTreeList.FocusedNode = actionsTreeList.Nodes[0].Nodes[0];
            // The handler runs when the action window opens modally, and it must press OK itself.
            WinFormsContext.OnModal(open => open is PlayerGroupActionForm, window =>
            {
                var types = (CheckedListBox)PlayerGroupsTests.Find<Control>(window, "bonusSettingsControl").Controls[0];
                // Selecting Flat amount shows the 25 stored for it.
                types.SelectedIndex = 0;
                Assert.Equal(25m, PlayerGroupsTests.Find<SpinEdit>(window, "bonusAmountSpinEdit").EditValue);
                // Checking Free spins unchecks Flat amount, so only one bonus type stays checked.
                types.SetItemChecked(1, true);
                Assert.False(types.GetItemChecked(0));
                types.SelectedIndex = 1;
                // The amount applies to the selected type, Free spins.
                PlayerGroupsTests.Find<SpinEdit>(window, "bonusAmountSpinEdit").EditValue = 40m;
                PlayerGroupsTests.Find<SimpleButton>(window, "okSimpleButton").PerformClick();
            });
            // The link handler is private and is called by reflection, which opens the action
            // window handled above.
            typeof(PlayerGroupActionsControl).GetMethod("editActionRepositoryItemHyperLinkEdit_OpenLink", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(actionsControl, new object[] { null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null) });
            // The node text names the bonus by its caption and amount and ends with a newline.
            Assert.Equal("Give bonus (Free spins = 40)" + Environment.NewLine, actionsTreeList.Nodes[0].Nodes[0][actionsTreeList.Columns[0]].ToString());

            PlayerGroupsTests.Find<SimpleButton>(form, "saveSimpleButton").PerformClick();
            WinFormsContext.WaitFor(() => form.IsDisposed);

            // The stored action holds only Free spins at 40, and the old b1 setting is gone.
            var stored = SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_GROUPS, server).Result.Objects.Cast<TPlayerGroup>().Single();
            var bonus = Assert.IsType<TGiveBonusPlayerGroupTriggerAction>(stored.actionsOnInclude.Single()).bonusesSettings.Single();
            Assert.Equal("b2", bonus.type.id);
            Assert.Equal(40m, bonus.amount);
        }

        [Fact]
        public void GroupConditionsAreSavedFromTheirCriteria()
        {
            using var context = WinFormsContext.Install();
            var server = PlayerGroupsTests.LoggedIn(WriteSeed());
            new ManagePlayerGroupsReportAction().Call(new ActionArgs(new PlayerGroupsTests.Controller(server, new PlayerGroupsTests.Row("g1", server))));
            var form = Application.OpenForms.OfType<ManagePlayerGroupsForm>().Single();
            WinFormsContext.WaitFor(() => PlayerGroupsTests.Find<SimpleButton>(form, "saveSimpleButton").Enabled);
            var conditions = PlayerGroupsTests.Find<XtraConditionsControl>(form, "autoIncludePlayerGroupConditionsControl");

            // The seed gives the group no inclusion conditions.
            Assert.True(conditions.IsEmpty);
            // The stored conditions keep the criteria text without its surrounding spaces.
            conditions.FilterCriteria = CriteriaOperator.Parse(" [Deposits] > 10 ");
            PlayerGroupsTests.Find<SimpleButton>(form, "saveSimpleButton").PerformClick();
            WinFormsContext.WaitFor(() => form.IsDisposed);

            var stored = SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_GROUPS, server).Result.Objects.Cast<TPlayerGroup>().Single();
            Assert.Equal("[Deposits] > 10", stored.autoInclusionConditions);
        }

        [Fact]
        public void ConditionsTakeKnownFieldsAndTheCaptionsOfTheirValues()
        {
            var control = new XtraConditionsControl();
            var errors = new List<string>();
            control.Init(new ConditionsData(new Dictionary<string, IReadOnlyDictionary<BLBaseGUID, string>> { ["Status"] = new Dictionary<BLBaseGUID, string> { [new BLBaseGUID("s1")] = "VIP" } }),
                new Dictionary<string, BLConditionObject> { ["Status"] = new BLConditionObject("Player status"), ["Deposits"] = new BLConditionObject("Total deposits") });

            // Status has a value list and so is treated as a lookup, while Deposits has none and
            // takes any value.
            Assert.Equal(FilterColumnClauseClass.Lookup, control.GetFilterColumnClauseClass("Status"));
            Assert.Equal(FilterColumnClauseClass.Generic, control.GetFilterColumnClauseClass("Deposits"));
            // A lookup caption maps to its GUID, while a generic value passes through as text.
            Assert.Equal(new BLBaseGUID("s1"), control.GetRuleColumnValue("Status", "VIP").Value);
            Assert.Equal("7", control.GetRuleColumnValue("Deposits", "7").Value);
            // Going back, a known GUID gives its caption, and an unknown one is left out and
            // reported by its field caption.
            Assert.Equal(new object[] { "VIP" }, control.GetControlColumnValues("Status",
                new[] { control.GetRuleColumnValue("Status", "VIP"), new CallArgument("Status", new BLBaseGUID("s9")) }, errors));
            Assert.Equal(new[] { "Player status: unknown value s9" }, errors);

            // A field not among the known ones makes GetConditions fail.
            control.SetConditions("[Status] = 'VIP' AND [Bogus] > 1");
            Assert.False(control.GetConditions(out _));
            control.SetConditions("[Status] = 'VIP'");
            Assert.True(control.GetConditions(out var conditions));
            Assert.Equal("[Status] = 'VIP'", conditions);
        }
    }
}
