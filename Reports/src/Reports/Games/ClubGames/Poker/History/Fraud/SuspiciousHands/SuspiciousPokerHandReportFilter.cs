/*
 * Holds the face, player-login and player-nickname criteria for the suspicious poker hand report
 * on top of its base filter. InitFilter copies these values into a TSuspiciousPokerHandFilter
 * network object and then hands that object to the base class. GetOrderProperties supplies the
 * property names in the order the filter lists them.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.UploadFilter;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.History.Fraud.SuspiciousHands
{
    [Serializable]
    [ClassVersion( "1.3" )]
    [Paging]
    internal class SuspiciousPokerHandReportFilter : BaseSuspiciousPokerHandReportFilter
    {
        #region Data

        FaceFilter faces;

        /// <summary>
        /// The selector key ties this field to the HistoryGamerLogin query filter type, and the
        /// next field is tied to HistoryGamerNickname in the same way.
        /// </summary>
        [QueryFilterSelector( QueryFilterTypeKey.HistoryGamerLogin )]
        UploadFilterData<string> playerLogin;

        [QueryFilterSelector( QueryFilterTypeKey.HistoryGamerNickname )]
        UploadFilterData<string> playerNickname;

        #endregion

        #region Properties
        [FilterCategory]
        [DisplayText( "Face" )]
        public FaceFilter Faces
        {
            get { return faces; }    
            set { faces = value; }        
        }

        [FilterCategory]
        [DisplayText( "Player" )]
        [EditMaskString( EditMaskKeys.StringCaseInsensitiveWildcard )]
        [UploadFilterDataText( "logins" )]
        public UploadFilterData<string> PlayerLogin 
        {
            get { return playerLogin; }
            set { playerLogin = value; }
        }

        [FilterCategory]
        [DisplayText( "Nickname" )]
        [EditMaskString( EditMaskKeys.StringCaseInsensitiveWildcard )]
        [UploadFilterDataText( "nicknames" )]
        public UploadFilterData<string> PlayerNickname 
        {
            get { return playerNickname; }
            set { playerNickname = value; }
        }
        #endregion

        #region Constructors
        protected SuspiciousPokerHandReportFilter(IServer server) : base(server) {}
        #endregion

        #region Serialization
        protected SuspiciousPokerHandReportFilter( SerializationInfo si, StreamingContext ctx ) : base( si, ctx ) { }
        #endregion

        #region Network & Conversion
        /// <summary>
        /// The cast throws InvalidCastException if the caller passes any TBaseFilter that is not a
        /// TSuspiciousPokerHandFilter.
        /// </summary>
        protected override TBaseFilter InitFilter( TBaseFilter baseFilter )
        {
            TSuspiciousPokerHandFilter filter = (TSuspiciousPokerHandFilter)baseFilter;

            filter.faces = TLConverter.PrepareNetworkNamesArray(Faces);
            // Fresh network login and nickname objects are created on each call, so nothing from
            // an earlier InitFilter carries over before SetUploadFilterData fills them.
            filter.playerNickname = new THistoryGamerNickname();
            filter.playerLogin = new THistoryGamerLogin();

            SetUploadFilterData( 
                            PlayerNickname,
                            filter.playerNickname  );

            SetUploadFilterData(
                            PlayerLogin,
                            filter.playerLogin );

            // The base call comes last and receives the same object, now holding this class's
            // fields.
            return base.InitFilter( baseFilter );
        }
        /// <summary> For internal use - do not invoke
        /// </summary>
        public override string[] GetOrderProperties()
        {
            // The entries are matched by name, so renaming Faces, PlayerLogin or PlayerNickname
            // means updating the matching string here.
            return new System.String[] { "DatePeriod",
                "Faces",
                "PlayerLogin",
                "PlayerNickname",
                "Game",
                "HighStake",
                "Wallets",
                "Seats",              
                "Loss",
                "Rake",
                "SuspiciousPokerHandAttributes"                              
            };
        }
        #endregion
        protected SuspiciousPokerHandReportFilter() { }
    }
}
