/*
 * Editable form of a player comment that is turned into TSetPlayerCommentArgs for the server. One
 * constructor starts a new comment for a player, stamped with the current UTC time and the admin's
 * login. The other copies an existing BLPlayerComment, including its Guid, and GetTransport
 * forwards that Guid as commentGuid. Only Comment can be changed after construction. GetTransport
 * sends the player Guid, the text and, when set, the comment Guid, but not the date or admin.
 */
using System;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments
{
    /// <exclude />
    internal class BLPlayerCommentEditable : BLReportBase, ITransportable
    {
        /// <summary>
        /// Kept private because only PlayerLogin and GetTransport read it.
        /// </summary>
        private readonly BLPlayer player;

        /// <exclude />
        public BLPlayerCommentEditable( string admin, BLPlayer player, IServer server )
            : base( server )
        {
            // Display only; GetTransport does not send the date.
            Date = TimeZoneManager.Instance.GetUtcNow();
            // The admin is held as a login string, unlike BLPlayerComment, which holds a BLUser.
            AdminLogin = admin;
            this.player = player;
        }

        /// <exclude />
        public BLPlayerCommentEditable( BLPlayerComment playerComment )
            : base( playerComment.Server )
        {
            AdminLogin = playerComment.AdminLogin;
            Comment = playerComment.Comment;
            Date = playerComment.Date;
            player = playerComment.Player;
            // Copying the Guid is what makes GetTransport include commentGuid. The other
            // constructor sets no Guid.
            Guid = playerComment.Guid;
        }

        /// <exclude />
        protected BLPlayerCommentEditable()
        {
        }

        #region -- Public properties --
        /// <summary>
        /// Login of player
        /// </summary>
        [CommonCategory]
        [DisplayText( "Player" )]
        public string PlayerLogin
        {
            get
            {
                return UserHelper.GetLogin( player );
            }
        }

        /// <summary>
        /// Login of admin
        /// </summary>
        [CommonCategory]
        [DisplayText( "Admin" )]
        public string AdminLogin
        {
            get;
        }

        /// <summary>
        /// Comment
        /// </summary>
        [CommonCategory]
        [DisplayText( "Comment" )]
        [Required]
        [MemoString]
        [DescriptionText( "Text of comment" )]
        [EditMaskString( EditMaskKeys.Common )]
        public string Comment
        {
            get; set;
        }

        /// <summary>
        /// Creation time
        /// </summary>
        [CommonCategory]
        [DisplayText( "Date" )]
        public DateTime Date
        {
            get;
        }
        #endregion

        #region -- ITransportable implementation --

        /// <exclude />
        public object GetTransport()
        {
            TSetPlayerCommentArgs ret = new TSetPlayerCommentArgs();
            ret.playerGuid = TLConverter.PrepareGuid( player.Guid );
            ret.commentText = TLConverter.PrepareString( Comment );

            // With no Guid, commentGuid is left at its default in the args.
            if( Guid != null )
            {
                ret.commentGuid = TLConverter.PrepareGuid( Guid );
            }

            return ret;
        }
        #endregion

        #region -- Implementation of abstract Entity members --

        /// <exclude />
        public override string GetCaption()
        {
            return "Player comment";
        }

        ///  <exclude />
        public override string[] GetOrderProperties()
        {
            // Unlike BLPlayerComment, AdminLogin comes first and there is no ShortId column.
            return new[]
            {
                nameof( AdminLogin ),
                nameof( PlayerLogin ),
                nameof( Date ),
                nameof( Comment )
            };
        }
        #endregion
    }
}
