/*
 * Action that edits the selected player comment and saves it through SET_PLAYER_COMMENT, with
 * ObjectType tying it to BLPlayerComment. Execute wraps the comment in a BLPlayerCommentEditable
 * before passing it to the base SaveOpenedObjectSingleAction.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments
{
    /// <exclude />
    internal class EditCommentAction : SaveOpenedObjectSingleAction
    {
        public override string GetCaption()
        {
            return "Edit comment";
        }

        protected override string Permission
        {
            get
            {
                return "Edit player comment (Player Explorer)";
            }
        }

        protected override MethodId SaveMethodId
        {
            get
            {
                return MethodIdCM.SET_PLAYER_COMMENT;
            }
        }

        protected override Type ObjectType
        {
            get
            {
                return typeof( BLPlayerComment );
            }
        }

        protected override void Execute( BLBase selectedObject )
        {
            var comment = (BLPlayerComment)selectedObject;

            // Comments without an Admin get no editable copy. They are opened directly through
            // OpenObjectManager with the flag set to true, and the method returns there.
            if( comment.Admin == null )
            {
                OpenObjectManager.Instance.OpenObject( comment, true );
                return;
            }

            // The copy carries over the text, date, admin login, player and Guid.
            var editable = new BLPlayerCommentEditable( comment );
            base.Execute( editable );
        }
    }
}
