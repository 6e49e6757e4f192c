/*
 * Tests the revenue adjustment form. Each test logs in to a seed with two unpaid-revenue rows,
 * builds BaseRevenueAdjustmentService for one player id and loads it, and
 * RevenueAdjustmentViewModel reads the balance from that service. Saving adds the signed amount to
 * the balance, which a second Open over the same service reads back. Validation is checked on the
 * view model, and the no-revenue message through the WinForms action on the UI thread.
 */
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RevenueAjustments;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.StandIn;
using Xunit;
using static ServiceManager.Tests.PlayerGroupsTests;

namespace ServiceManager.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, which keeps this class from
    /// overlapping others that use the WinForms context.
    /// </summary>
    [Collection("WinForms")]
    public class RevenueAdjustmentTests
    {
        private static async Task<RevenueAdjustmentViewModel> Open(BaseRevenueAdjustmentService service)
        {
            // The service must be loaded before the view model is built over it; the view model's
            // own Load then reads what the service holds.
            await service.Load();

            var viewModel = new RevenueAdjustmentViewModel(service);

            viewModel.Load();

            return viewModel;
        }

        private static async Task<BaseRevenueAdjustmentService> Service()
        {
            // The service is built for one player id; each call writes a new seed file and logs in
            // again.
            return new BaseRevenueAdjustmentService(await Server(), new BLBaseGUID("u-bob"));
        }

        private static async Task<ServerConnect> Server()
        {
            var seed = Path.GetTempFileName();

            // Both rows share wallet w-eur with 2 decimals; only the first matches the id the
            // service uses, and no row exists for the id used in the last test.
            File.WriteAllText(seed, """
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": { "TUnpaidRevenue": [
                    { "user": { "id": "u-bob" }, "login": "bob", "wallet": { "id": "w-eur" }, "balance": 120.5, "currencyCode": "EUR", "decimals": 2 },
                    { "user": { "id": "u-eve" }, "login": "eve", "wallet": { "id": "w-eur" }, "balance": 7, "currencyCode": "EUR", "decimals": 2 } ] }
                }
                """);

            var server = new ServerConnect("revenue", "local", new ServerStandIn(seed));

            Assert.True(await server.Login("admin", "secret"));

            return server;
        }

        [Fact]
        public async Task AdjustmentIsAddedToThePlayersUnpaidRevenue()
        {
            var service = await Service();
            var viewModel = await Open(service);
            var saved = new TaskCompletionSource<bool>();

            Assert.Equal(("bob", 120.5m, "EUR"), (viewModel.EntityName, viewModel.Balance, viewModel.CurrencyCode));

            viewModel.Saved += saved.SetResult;
            // -20.25 has two decimals, which the wallet allows, and added to 120.5 it gives the
            // 100.25 read back after a new Open.
            viewModel.Amount = "-20.25";
            viewModel.Comment = "Chargeback";
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
            Assert.Equal(100.25m, (await Open(service)).Balance);
        }

        [Fact]
        public async Task ZeroOrMalformedAmountAndEmptyCommentAreRefused()
        {
            var viewModel = await Open(await Service());

            // Each amount is refused: null is missing, 0 is zero, 1.234 has more decimals than the
            // seed's 2, and ten is not a number.
            foreach (var amount in new[] { null, "0", "1.234", "ten" })
            {
                viewModel.Amount = amount;
                viewModel.Comment = "Chargeback";
                Assert.False(viewModel.Validate());
                Assert.NotEmpty(viewModel.GetErrors(nameof(viewModel.Amount)));
            }

            viewModel.Amount = "5";
            // A comment made only of whitespace is refused like an empty one.
            viewModel.Comment = " ";
            Assert.False(viewModel.Validate());
            Assert.NotEmpty(viewModel.GetErrors(nameof(viewModel.Comment)));
        }

        [Fact]
        public void PlayerWithoutUnpaidRevenueIsToldThereIsNothingToAdjust()
        {
            string message = null;

            // The action shows a message box, so it runs on the WinForms UI thread;
            // AnswerNextMessage closes the next box with OK and records its text, and the test
            // waits until that text arrives.
            WinFormsContext.RunOnUiThread(async () =>
            {
                var server = await Server();

                WinFormsContext.AnswerNextMessage(DialogResult.OK, text => message = text);
                // No seeded row has this player id, which is what leads the action to the message.
                new RevenueAdjustmentAction().Call(new ActionArgs(new Controller(server, new Row("u-ann", server))));
                WinFormsContext.WaitFor(() => message != null);
            });
            Assert.Equal("The player has no unpaid revenue to adjust.", message);
        }
    }
}
