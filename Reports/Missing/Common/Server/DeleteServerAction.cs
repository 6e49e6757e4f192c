/*
 * Offers deleting the current server and is enabled only while one is selected. After a yes to the
 * question, it removes the server through the controller cast to IServerList.
 */
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Removes the current server from the list and the tree once the user agrees.
    /// </summary>
    public class DeleteServerAction : ActionBase
    {
        public override string GetCaption() => "Delete server";

        public override ActionState CheckActionState(ActionArgs args)
        {
            return args.Controller.CurrentServer != null ? ActionState.Normal : ActionState.Disabled;
        }

        protected override void Execute(ActionArgs args)
        {
            // Execute relies on a current server; the cast below throws InvalidCastException if
            // the controller does not implement IServerList.
            var server = args.Controller.CurrentServer;

            if (MessageHelper.ShowQuestionMessageYesNo("Delete the server " + server.ServerName + " from the list?") == DialogResult.Yes)
            {
                ((IServerList)args.Controller).RemoveServer(server);
            }
        }
    }
}
