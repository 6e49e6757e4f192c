/*
 * Single-selection action that deletes the selected player comment on the server once the user
 * confirms. CheckState enables it only for comments that have an Admin. Execute sends the
 * comment's Guid with DELETE_PLAYER_COMMENT.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Properties;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments
{
    /// <exclude />
    internal class DeleteCommentAction : SingleSelectionAction
    {
        public override string GetCaption()
        {
            return "Delete comment";
        }

        protected override string Permission
        {
            get
            {
                return "Delete player comment (Player Explorer)";
            }
        }

        protected override bool CheckState( BLBase selectedObject )
        {
            // The cast assumes the selection is a BLPlayerComment; any other type throws
            // InvalidCastException.
            var comment = (BLPlayerComment)selectedObject;
            return comment.Admin != null;
        }

        protected override void Execute( BLBase selectedObject )
        {
            // Any answer other than Yes cancels without a server call.
            if( MessageHelper.ShowQuestionMessage( Resources.Q_COMMENT_DELETE ) == System.Windows.Forms.DialogResult.Yes )
            {
                BLPlayerComment info = (BLPlayerComment)selectedObject;
                SimplifiedServiceCall.AsyncCall( MethodIdCM.DELETE_PLAYER_COMMENT, info.Server, info.Guid );
            }
        }
    }
}
