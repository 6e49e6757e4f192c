using System;
using System.IO;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.Accounting;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Accounting.CasinoBalance;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class CommManagersTests
    {
        /// <summary>
        /// The list of a report's node on the server, loaded as the explorer loads it when the node is selected.
        /// </summary>
        internal static BLViewListBase OpenList(ReportDescriptor descriptor, IServer server)
        {
            // The node is built from the descriptor and server the same way the explorer builds
            // one for a selected report.
            var node = new BLReportNode(new NodeParams("Server Explorer", descriptor, server));

            // The filter and the server context are set before Load, in the order the explorer
            // sets them on selection.
            node.List.FilterLoad = node.Filter;
            node.List.SetContextIdObject(server);
            node.List.Load();
            // Load returns before the call finishes, and the wait treats a null CallId as the call
            // having ended, whether with rows or with a failure.
            WinFormsContext.WaitFor(() => node.List.CallId == null);

            return node.List;
        }

        [Fact]
        public void ReportListHoldsTheServersRowsAsItsTypeAndAFailedCallLeavesItEmpty()
        {
            var seed = Path.GetTempFileName();

            File.WriteAllText(seed, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret" } ],
                  "objects": { "{{typeof(TAccCasinoBalance).FullName}}": [ { "guid": { "id": "b1" }, "expenseOrRevenue": "Revenue" }, { "guid": { "id": "b2" }, "expenseOrRevenue": "Expense" } ] }
                }
                """);
            // A fresh Guid in the name keeps this connection apart from any other one made by
            // another test or run.
            var server = new ServerConnect("comm-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(seed));

            // Result blocks on the login task; admin/secret is the seed's only operator.
            Assert.True(server.Login("admin", "secret").Result);

            var balances = OpenList(new AccClubGamesBalanceDescriptor(), server);

            // Order follows the seed, b1 Revenue and then b2 Expense, and each row casts to
            // ClubGamesBalanceReport although the seed stores them under TAccCasinoBalance.
            Assert.Equal(new[] { "Revenue", "Expense" }, balances.Cast<ClubGamesBalanceReport>().Select(row => row.ExpenseOrRevenue));
            Assert.Equal(2, balances.TotalCountRecord);
            // Every loaded row must point back to the very connection it was loaded through.
            Assert.All(balances, row => Assert.Same(server, row.Server));
            balances.Clear();

            var unreachable = new ServerConnect("comm-down-" + Guid.NewGuid(), "http://localhost", null);

            Assert.False(OpenList(new AccClubGamesBalanceDescriptor(), unreachable).HasRealData);
            // The failed load must still write its own message to the main log.
            Assert.Contains("Get club games balance failed", TestLog.ReadMain());
        }
    }
}
