/*
 * Menu action that works on one selected object. It starts the authorization-via-user logic with
 * the player user type and the object's GUID already chosen.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using ServerConstants = Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.ReportsBase;

using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization
{
    class AuthorizationViaPlayerAction : SingleSelectionAction
    {
        public override String GetCaption() => "Authorization via player";
        protected override String Permission => "Authorization via player";

        protected override void Execute(BLBase selectedObject)
        {
            // The user-type constants come from the session cache for the selected object's own
            // server, so the player type GUID belongs to that server.
            ServerConstants.BLUserTypes types = SessionDataCache.Instance[selectedObject.Server].Constants.UserTypes;
            // The cast throws InvalidCastException if the selected object's Guid is not a
            // BLBaseGUID.
            new AuthorizationViaUserActionLogic(selectedObject.Server, types.Player, (BLBaseGUID)selectedObject.Guid).Call();
        }
    }
}
