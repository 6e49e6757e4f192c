/*
 * Multi-selection action that sets selected custom avatars to the Approved status. CheckState
 * enables it only when every selected row is a custom avatar whose status is Awaiting or Rejected.
 * Execute passes the Approved status id and the confirmation text to the shared Execute in
 * ApproveRejectAvatarAction. Status ids come from the session's cached server constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using ServerConstants = Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom
{
    /// <exclude />
    internal class ApproveAvatarAction : ApproveRejectAvatarAction
    {
        public override string GetCaption()
        {
            return "Approve avatar";
        }

        protected override string Permission
        {
            get
            {
                return "Approve avatar";
            }
        }

        protected override bool CheckState( IList<BLBase> selectedObjects )
        {
            // Statuses are read from the first object's server. First throws on an empty
            // selection.
            var statuses = GetAvatarStatuses( selectedObjects.First().Server );
            // The typed foreach casts each item, so a row that is not a CustomAvatarsReport
            // throws.
            foreach (CustomAvatarsReport obj in selectedObjects)
            {
                // && binds tighter than ||, so a row fails when it is not custom or its status is
                // neither Awaiting nor Rejected. For example, a custom row already Approved
                // disables the action.
                if( !obj.Custom || !obj.Status.Selected.Equals( statuses.Awaiting ) && !obj.Status.Selected.Equals( statuses.Rejected ) )
                {
                    return false;
                }
            }
            return true;
        }

        private static ServerConstants.BLAvatarStatuses GetAvatarStatuses( IServer server )
        {
            return SessionDataCache.Instance[server].Constants.AvatarStatuses;
        }

        protected override void Execute( IList<BLBase> selectedObjects, IServer server )
        {
            Execute( selectedObjects, server, GetAvatarStatuses( server ).Approved, Resources.Q_AVATARS_ARE_GOING_TO_BE_APPROVED );
        }
    }
}
