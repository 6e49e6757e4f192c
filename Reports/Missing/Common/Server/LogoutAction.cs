/*
 * Logs the current server out through the controller and shows any exception. The server overload
 * does nothing, so the work is in the controller overload.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Logs out of the current server and empties its tree.
    /// </summary>
    public class LogoutAction : ServerTreeAction
    {
        public override string GetCaption() => "Logout";

        protected override async void Execute(IController controller)
        {
            try
            {
                // Awaited inside try because an async void method's exceptions do not come back to
                // its caller.
                await ((BLControllerBase)controller).Logout(controller.CurrentServer);
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }

        protected override void Execute(IServer server)
        {
        }
    }
}
