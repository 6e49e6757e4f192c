/*
 * Data holder for authorization via user: a user type GUID and its name, the set of user types,
 * and the one-time authorization info, with no logic of its own.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using ServerConstants = Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;

using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization
{
    class AuthorizationViaUserBean
    {
        BLBaseGUID userType;
        String userTypeName;
        BLOneTimeAuthorizationInfo authorizationInfo;

        /// <summary>
        /// This is a public delegate field, not an event, so it stays null until assigned and any
        /// caller must check before invoking it.
        /// </summary>
        public BoolHandler UpdateGUIAfterLoading;

        public BLBaseGUID UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        public ServerConstants.BLUserTypes UserTypes { get; set; }

        public String UserTypeName
        {
            get { return userTypeName; }
            set { userTypeName = value; }
        }

        public BLOneTimeAuthorizationInfo AuthorizationInfo
        {
            get { return authorizationInfo; }
            set { authorizationInfo = value; }
        }
    }
}
