using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.GeoIP;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using DevExpress.XtraEditors;
using Xunit;
using static ServiceManager.Tests.PlayerGroupsTests;
using static ServiceManager.Tests.WinFormsContext;

namespace ServiceManager.Tests
{
    /// <summary>
    /// Belongs to the "WinForms" xUnit collection, so its tests never run in parallel with other
    /// tests of that collection.
    /// </summary>
    [Collection("WinForms")]
    public class GeoIpTests
    {
        /// <summary>
        /// MaxMind is active and places all of 10.x in Paris; IP2Location places 10.0.0.x in Madrid; DB-IP is not set up.
        /// </summary>
        private static ServerConnect LogIn()
        {
            var path = Path.GetTempFileName();

            // The dictionary lists the types in the order MaxMind, IP2Location, DB-IP, which the
            // tests pick as combo indexes 0, 1 and 2. The range table is keyed by the full name of
            // GeoIpRange.
            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "GeoIP list (Server Explorer)" ] } ],
                  "objects": {
                    "TDictionary": [ {{Dictionary("DYID_GEOIP_PROVIDER_TYPES", "mm=MaxMind", "i2l=IP2Location", "db=DB-IP")}} ],
                    "TGeoIpProvider": [
                      { "guid": { "id": "p1" }, "type": { "id": "mm" }, "active": true, "updatePeriodDays": 7, "releaseDate": "2024-05-01T00:00:00Z" },
                      { "guid": { "id": "p2" }, "type": { "id": "i2l" }, "updatePeriodDays": 30 } ],
                    "{{typeof(GeoIpRange).FullName}}": [
                      { "provider": { "id": "mm" }, "from": "10.0.0.0", "to": "10.255.255.255", "country": "France", "city": "Paris" },
                      { "provider": { "id": "i2l" }, "from": "10.0.0.0", "to": "10.0.0.255", "country": "Spain", "region": "Madrid", "city": "Madrid" } ]
                  }
                }
                """);

            return LoggedIn(path);
        }

        private static GeoIpForm Open(ServerConnect server)
        {
            new GeoIPListAction().Call(new ActionArgs(new Controller(server, null)));

            // Single throws unless exactly one GeoIP window is open, so a window left open by an
            // earlier step fails the test here.
            var form = Application.OpenForms.OfType<GeoIpForm>().Single();
            // The wait ends once save is enabled, and the tests read provider values only after
            // it.
            WaitFor(() => Find<SimpleButton>(form, "saveSimpleButton").Enabled);

            return form;
        }

        private static TGeoIpProvider[] StoredProviders(ServerConnect server)
        {
            // Blocks on Result. Providers come back with p1 first and a newly saved one last,
            // which the assertions on [0] and Last() depend on.
            return SimplifiedServiceCall.AsyncCallTask(GeoIpMethodIds.GET_GEOIP_PROVIDERS, server).Result.Objects.Cast<TGeoIpProvider>().ToArray();
        }

        private static void Click(Form form, string button)
        {
            Find<SimpleButton>(form, button).PerformClick();
            // Both buttons must be enabled again before the helper returns, so the next assertion
            // sees the state after this click.
            WaitFor(() => Find<SimpleButton>(form, "saveSimpleButton").Enabled && Find<SimpleButton>(form, "checkIpSimpleButton").Enabled);
        }

        [Fact]
        public void ChangedProviderIsSavedAndActivatedThenLocatesTheIp()
        {
            using var context = Install();
            var server = LogIn();
            var form = Open(server);
            var provider = Find<ComboBoxEdit>(form, "providerTypeComboBoxEdit");

            Assert.Equal("MaxMind", provider.EditValue.ToString());
            // The seeded MaxMind provider is active and has a release date, hence the "Active,
            // released" state, and activating it again is disabled.
            Assert.StartsWith("Active, released ", Find<LabelControl>(form, "stateLabelControl").Text);
            Assert.False(Find<SimpleButton>(form, "activateSimpleButton").Enabled);

            // Index 1 is IP2Location, and its stored period of 30 days replaces MaxMind's 7 in the
            // spin edit.
            provider.SelectedIndex = 1;
            Assert.Equal(30, Find<SpinEdit>(form, "updatePeriodSpinEdit").EditValue);
            Find<SpinEdit>(form, "updatePeriodSpinEdit").EditValue = 14m;
            Click(form, "saveSimpleButton");
            Click(form, "activateSimpleButton");

            // p2 has no release date, so both dates read "never" once it is active.
            Assert.Equal("Active, released never, updated never", Find<LabelControl>(form, "stateLabelControl").Text);
            Find<TextEdit>(form, "ipTextEdit").EditValue = "10.0.0.7";
            Click(form, "checkIpSimpleButton");
            Assert.Equal("Spain, Madrid, Madrid", Find<LabelControl>(form, "locationLabelControl").Text);

            Find<TextEdit>(form, "ipTextEdit").EditValue = "10.1.0.7";
            Click(form, "checkIpSimpleButton");
            Assert.Equal("Unknown", Find<LabelControl>(form, "locationLabelControl").Text);

            var stored = StoredProviders(server);
            // Activating p2 turned p1 off, and the saved period of 14 replaced 30.
            Assert.Equal(new[] { (false, 7), (true, 14) }, stored.Select(item => (item.active, item.updatePeriodDays)));
            form.Close();
        }

        [Fact]
        public void PartialIpAndEmptyUpdatePeriodAreNotSent()
        {
            using var context = Install();
            var server = LogIn();
            var form = Open(server);

            // Three octets are not a full address, and a null period has nothing to save. Both
            // buttons are pressed without the Click helper. The asserts then find them still
            // enabled and the stored period still 7.
            Find<TextEdit>(form, "ipTextEdit").EditValue = "10.0.7";
            Find<SimpleButton>(form, "checkIpSimpleButton").PerformClick();
            Find<SpinEdit>(form, "updatePeriodSpinEdit").EditValue = null;
            Find<SimpleButton>(form, "saveSimpleButton").PerformClick();

            Assert.True(Find<SimpleButton>(form, "checkIpSimpleButton").Enabled);
            Assert.True(Find<SimpleButton>(form, "saveSimpleButton").Enabled);
            Assert.Equal(7, StoredProviders(server)[0].updatePeriodDays);
            form.Close();
        }

        [Fact]
        public void TypeNotSetUpCannotBeActivatedUntilSaved()
        {
            using var context = Install();
            var server = LogIn();
            var form = Open(server);
            string message = null;

            // Index 2 is DB-IP, which has no provider in the seed, so activation is refused with a
            // message box that AnswerNextMessage answers.
            Find<ComboBoxEdit>(form, "providerTypeComboBoxEdit").SelectedIndex = 2;
            AnswerNextMessage(DialogResult.OK, text => message = text);
            Click(form, "activateSimpleButton");
            WaitFor(() => message != null);
            Assert.Equal("The provider was not activated.", message);

            // Saving creates the DB-IP provider, appended last and left inactive with the new
            // 3-day period.
            Find<SpinEdit>(form, "updatePeriodSpinEdit").EditValue = 3m;
            Click(form, "saveSimpleButton");
            Assert.Equal(("db", false, 3), StoredProviders(server).Select(item => (item.type.id, item.active, item.updatePeriodDays)).Last());
            form.Close();
        }
    }
}
