/*
 * Shows the current server's session details in a message box, with one line each for name,
 * address, operator, features and permissions.
 */
using System;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Shows the session of the current server: address, operator, features and permissions.
    /// </summary>
    public class ShowServerInformationAction : ServerTreeAction
    {
        public override string GetCaption() => "Server information";

        protected override string Permission => "SM_APPLICATION_START";

        protected override void Execute(IServer server)
        {
            // The server must be a ServerConnect, or the cast throws InvalidCastException;
            // features and permissions are each joined with commas.
            var connect = (ServerConnect)server;

            MessageBox.Show(string.Join(Environment.NewLine,
                "Server: " + connect.ServerName,
                "Address: " + connect.Url,
                "Operator: " + connect.UserName,
                "Features: " + string.Join(", ", connect.Features),
                "Permissions: " + string.Join(", ", connect.Permissions)), GetCaption());
        }
    }
}
