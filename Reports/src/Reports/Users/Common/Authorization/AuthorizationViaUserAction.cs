/*
 * Server-tree action that starts the same authorization-via-user logic as the player action, but
 * passes only the server, with no preset user type or target object.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;

using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization
{
    class AuthorizationViaUserAction : ServerTreeAction
    {
        public override String GetCaption() => "Authorization via user";
        protected override String Permission => "Authorization via user";

        protected override void Execute(IServer server) => new AuthorizationViaUserActionLogic(server).Call();
    }
}
