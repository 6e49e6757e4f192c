/*
 * Base for avatar status actions. The shared Execute asks for confirmation using the selection
 * count, then sends SET_CUSTOM_AVATAR_STATUS with the target status and the Guids of all selected
 * objects.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Properties;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Custom
{
    /// <exclude />
    internal abstract class ApproveRejectAvatarAction : MultiSelectionReportAction
    {
        protected void Execute( IList<BLBase> selectedObjects, IServer server, BLBaseGUID status, string messageFormat )
        {
            var objectCount = selectedObjects.Count;

            // The count is the only format argument, so with 3 rows selected the question text
            // gets 3 in place of {0}.
            var resultMessage = MessageHelper.ShowQuestionMessage( string.Format( messageFormat, objectCount ) );

            // Only a No answer stops here; any other dialog result goes on to the server call.
            if( resultMessage == System.Windows.Forms.DialogResult.No )
            {
                return;
            }

            SimplifiedServiceCall.AsyncCall( MethodIdCM.SET_CUSTOM_AVATAR_STATUS, server, status, TLConverter.PrepareGUIDArray( selectedObjects ) );
        }
    }
}
