/*
 * Lets the operator log in to the current server. It asks for the user and password, awaits the
 * controller's Login, and reports a false result or any exception.
 */
using System;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Asks the operator's user and password and logs in to the current server, which builds its
    /// tree.
    /// </summary>
    public class LoginAction : ActionBase
    {
        public override string GetCaption() => "Login";

        public override ActionState CheckActionState(ActionArgs args)
        {
            // A null server gives null, which is not equal to false, so the action is disabled; it
            // is enabled only for a server known to be unauthorized.
            return args.Controller.CurrentServer?.IsAuthorized == false ? ActionState.Normal : ActionState.Disabled;
        }

        /// <summary>
        /// As async void, its exceptions would not reach the caller, so the try block shows them
        /// here.
        /// </summary>
        protected override async void Execute(ActionArgs args)
        {
            var controller = (BLControllerBase)args.Controller;
            var server = controller.CurrentServer;
            var login = InputForm.Ask("Login to " + server.ServerName, "User", string.Empty, "Password", string.Empty, true);

            try
            {
                // Cancel gives null and skips Login.
                if (login != null && !await controller.Login(server, login[0], login[1]))
                {
                    MessageHelper.ShowErrorMessage("Login of " + login[0] + " to " + server.ServerName + " failed: wrong user or password, or the server cannot be reached.");
                }
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }
    }
}
