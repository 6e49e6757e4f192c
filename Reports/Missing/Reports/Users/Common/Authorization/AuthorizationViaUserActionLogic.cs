/*
 * Drives the one-time authorization dialog. The constructor resolves the user type and its display
 * name into a shared AuthorizationViaUserBean. Call opens the form on that bean and, when a user
 * was given, requests at once. Authorize sends the request and passes the result back through the
 * bean's UpdateGUIAfterLoading callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Authorization
{
    /// <summary>
    /// Shows the one-time authorization as a user: for a given user at once, otherwise for the
    /// user type (a player unless chosen) and login the operator enters. The type names are the
    /// session dictionary DYID_USER_TYPE.
    /// </summary>
    internal class AuthorizationViaUserActionLogic
    {
        private readonly IServer server;
        private readonly BLBaseGUID userId;
        private readonly AuthorizationViaUserBean bean;
        private readonly IReadOnlyDictionary<BLBaseGUID, string> userTypeNames;

        public AuthorizationViaUserActionLogic(IServer server)
            : this(server, null, null)
        {
        }

        public AuthorizationViaUserActionLogic(IServer server, BLBaseGUID userType, BLBaseGUID userId)
        {
            this.server = server;
            this.userId = userId;
            var sessionData = SessionDataCache.Instance[server];
            userTypeNames = sessionData.Dictionaries.GetDictionary("DYID_USER_TYPE");
            bean = new AuthorizationViaUserBean { UserTypes = sessionData.Constants.UserTypes };
            // A null userType falls back to the player type from the session constants.
            bean.UserType = userType ?? bean.UserTypes.Player;
            // The name is null when the type is null or is missing from the dictionary; the form
            // then says "user".
            bean.UserTypeName = bean.UserType != null && userTypeNames.TryGetValue(bean.UserType, out var name) ? name : null;
        }

        public async Task Call()
        {
            // The form must be built first, because its constructor sets
            // bean.UpdateGUIAfterLoading, which Authorize calls. Passing no callback makes the
            // form read-only.
            new AuthorizationViaUserForm(bean, userTypeNames, userId == null ? (Action<string>)(login => Authorize(login)) : null).Show();

            if (userId != null)
            {
                // With a given user no login is needed, so the login is sent as null.
                await Authorize(null);
            }
        }

        private async Task Authorize(string login)
        {
            var request = new TOneTimeAuthorizationInfo { userType = bean.UserType.PrepareGuid(), user = userId.PrepareGuid(), login = login.PrepareString() };
            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_ONE_TIME_AUTHORIZATION_INFO, server, request, typeof(BLOneTimeAuthorizationInfo));

            bean.AuthorizationInfo = result.Objects.OfType<BLOneTimeAuthorizationInfo>().FirstOrDefault();
            // The flag is true only when an info object came back.
            bean.UpdateGUIAfterLoading?.Invoke(bean.AuthorizationInfo != null);
        }
    }
}
