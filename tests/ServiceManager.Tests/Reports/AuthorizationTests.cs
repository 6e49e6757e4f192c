using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization;
using Com.Torsatra.ServiceManager.ReportsBase;
using DevExpress.XtraEditors;
using Xunit;
using static ServiceManager.Tests.PlayerGroupsTests;
using static ServiceManager.Tests.WinFormsContext;

namespace ServiceManager.Tests
{
    [Collection("WinForms")]
    public class AuthorizationTests
    {
        /// <summary>
        /// The seed file is written once, when the class is first used, and shared by both tests.
        /// </summary>
        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": {
                    "TSessionConstant": [ { "group": "UserTypes", "name": "Player", "id": { "id": "t1" } } ],
                    "TDictionary": [ {{Dictionary("DYID_USER_TYPE", "t1=Player", "t2=Agent")}} ],
                    "TUser": [ { "guid": { "id": "p1" }, "name": "ann", "userType": { "id": "t1" } }, { "guid": { "id": "a1" }, "name": "bob", "userType": { "id": "t2" } } ]
                  }
                }
                """);

            return path;
        }

        private static AuthorizationViaUserForm Run(ActionBase action, ServerConnect server, string selectedId)
        {
            // selectedId becomes the id of the row the action sees as selected.
            action.Call(new ActionArgs(new Controller(server, new Row(selectedId, server))));

            // Single throws if no form opened or if one from an earlier test is still open.
            return Application.OpenForms.OfType<AuthorizationViaUserForm>().Single();
        }

        [Fact]
        public void PlayerRowGivesThatPlayersOneTimePassword()
        {
            using var context = Install();
            var server = LoggedIn(SeedPath);
            // p1 is ann, the seeded player.
            var form = Run(new AuthorizationViaPlayerAction(), server, "p1");

            // The password arrives from the server after the form opens, so the checks below wait
            // for it first.
            WaitFor(() => Find<TextEdit>(form, "passwordTextEdit").EditValue != null);
            Assert.Equal("ann", Find<TextEdit>(form, "loginTextEdit").EditValue);
            Assert.NotEmpty((string)Find<TextEdit>(form, "passwordTextEdit").EditValue);
            Assert.Equal("Player", Find<ComboBoxEdit>(form, "userTypeComboBoxEdit").EditValue.ToString());
            // Opened from a player row, the form has nothing to ask for and hides its authorize
            // button.
            Assert.False(Find<SimpleButton>(form, "authorizeSimpleButton").Visible);
            form.Close();
        }

        [Fact]
        public void OperatorChoosesTypeAndLoginAndOnlyThatUserAnswers()
        {
            using var context = Install();
            var server = LoggedIn(SeedPath);
            // "any" matches no seeded user; this test picks the user by typing the login instead.
            var form = Run(new AuthorizationViaUserAction(), server, "any");
            var authorize = Find<SimpleButton>(form, "authorizeSimpleButton");
            var status = Find<LabelControl>(form, "statusLabelControl");

            // bob is the t2 user, while the type box is still on the player type.
            Find<TextEdit>(form, "loginTextEdit").EditValue = "bob";
            authorize.PerformClick();
            // The button is disabled while a request runs, so waiting for it to come back is
            // waiting for the answer.
            WaitFor(() => authorize.Enabled);
            // With the player type chosen, bob is not found, the status says so and no password is
            // shown.
            Assert.Equal("No one-time authorization for this Player", status.Text);
            Assert.Null(Find<TextEdit>(form, "passwordTextEdit").EditValue);

            // Moving to the second type lets bob, the seeded t2 user, match.
            Find<ComboBoxEdit>(form, "userTypeComboBoxEdit").SelectedIndex = 1;
            authorize.PerformClick();
            WaitFor(() => authorize.Enabled);
            var password = (string)Find<TextEdit>(form, "passwordTextEdit").EditValue;
            // A successful request clears the status text.
            Assert.True(string.IsNullOrEmpty(status.Text));

            authorize.PerformClick();
            WaitFor(() => authorize.Enabled);
            // Each request issues a new one-time password, so the second one differs from the
            // first.
            Assert.NotEqual(password, Assert.IsType<string>(Find<TextEdit>(form, "passwordTextEdit").EditValue));
            form.Close();
        }
    }
}
