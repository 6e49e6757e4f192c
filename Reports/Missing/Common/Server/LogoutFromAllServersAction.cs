/*
 * Logs out of every authorized server, one after another; it is enabled while at least one server
 * is authorized.
 */
using System;
using System.Linq;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Logs out of every server of the explorer that has an operator logged in.
    /// </summary>
    public class LogoutFromAllServersAction : ActionBase
    {
        public override string GetCaption() => "Logout from all servers";

        public override ActionState CheckActionState(ActionArgs args)
        {
            // The controller must implement IServerList, or the cast throws.
            return ((IServerList)args.Controller).Servers.Any(server => server.IsAuthorized) ? ActionState.Normal : ActionState.Disabled;
        }

        protected override async void Execute(ActionArgs args)
        {
            var controller = (BLControllerBase)args.Controller;

            try
            {
                // ToList takes the servers before any logout changes IsAuthorized. Logouts run one
                // at a time, and the first exception stops the rest and is shown.
                foreach (var server in ((IServerList)controller).Servers.Where(server => server.IsAuthorized).ToList())
                {
                    await controller.Logout(server);
                }
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }
    }
}
