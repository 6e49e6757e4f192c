/*
 * Read-only report row for a comment left on a player, built from a TPlayerComment transport
 * object sent by the server. The constructor copies the text, converts the transport date, and
 * turns the player and, when present, the author into business objects. The displayed properties
 * then read from those objects. A comment with no admin is treated by the edit and delete actions
 * as one that cannot be changed. GetOrderProperties fixes the column order.
 */
using System;
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Additional.Comments
{
    /// <exclude />
    [ClassVersion( "1.3" )]
    internal class BLPlayerComment : BLReportBase, INewContextObject
    {
        #region -- Constructor --

        /// <exclude />
        protected BLPlayerComment()
        {
        }

        /// <summary>
        /// Constructor for creation of an instance from transport
        /// </summary>
        /// <param name="info"></param>
        /// <param name="server"></param>
        protected BLPlayerComment( TPlayerComment info, IServer server )
            : base( info, server )
        {
            // Admin stays null when the transport has no author. DeleteCommentAction then disables
            // itself, and EditCommentAction opens the comment as is instead of an editable copy.
            if( info.admin != null )
            {
                Admin = new BLUser( info.admin, server );
            }

            Comment = info.comment;
            Date = TLConverterBase.GetDateTime( info.date );
            // ShortId and ContextId dereference Player directly, so a null result from GetPlayer
            // would make those getters throw.
            Player = TLConverter.GetPlayer( info.player, server );
        }

        #endregion

        #region -- Public properties --
        /// <summary>
        /// Short Id
        /// </summary>
        [CommonCategory]
        [DisplayText( "Short ID" )]
        [Feature( FeatureKeys.SHORT_ID )]
        public ShortId ShortId
        {
            get
            {
                // The short id belongs to the player, not to the comment, so every comment on one
                // player shows the same value.
                return Player.ShortId;
            }
        }

        /// <summary>
        /// Login of player
        /// </summary>
        [CommonCategory]
        [DisplayText( "Player" )]
        public string PlayerLogin
        {
            get
            {
                return UserHelper.GetLogin( Player );
            }
        }

        /// <summary>
        /// Login of admin
        /// </summary>
        [CommonCategory]
        [DisplayText( "Admin" )]
        public string AdminLogin
        {
            get
            {
                // Admin may be null here; that case is left to UserHelper.GetLoginOrSystem.
                return UserHelper.GetLoginOrSystem( Admin );
            }
        }

        /// <exclude />
        [System.ComponentModel.Browsable(false)]
        public BLGUID ContextId
        {
            get
            {
                // The context id is the player's Guid, not the comment's, which ties this row's
                // context to the player it belongs to.
                return Player.Guid;
            }
        }

        /// <summary>
        /// Player
        /// </summary>
        public BLPlayer Player
        {
            get;
        }

        /// <summary>
        /// Admin
        /// </summary>
        public BLUser Admin
        {
            get;
        }

        /// <summary>
        /// Comment
        /// </summary>
        [CommonCategory]
        [DisplayText( "Comment" )]
        [MemoString]
        [DescriptionText( "Text of comment" )]
        public string Comment
        {
            get;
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

        #region -- Implementation of abstract Entity members --

        /// <exclude />
        public override string GetCaption()
        {
            return "Player comment";
        }

        ///  <exclude />
        public override string[] GetOrderProperties()
        {
            // Only derived display properties are listed. The Player and Admin objects themselves
            // are left out and appear only through the short id and login columns.
            return new[]
            {
                nameof( ShortId ),
                nameof( PlayerLogin ),
                nameof( AdminLogin ),
                nameof( Date ),
                nameof( Comment )
            };
        }
        #endregion
    }
}
