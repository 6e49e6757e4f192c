/*
 * Holds one server's name, address and transport, along with session state that Login fills and
 * Logout clears. Login runs its calls in order on a worker thread: the login itself, then
 * permissions, features, session constants and dictionaries. Any failure resets the session
 * through Logout. Change notices from the transport are turned into business objects and handed to
 * registered viewers on the UI thread through MainManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// One configured server: its address, the transport its calls go through and, once an
    /// operator has logged in, the session data.
    /// </summary>
    public class ServerConnect : IServer
    {
        public ServerConnect(string serverName, string url, IServerTransport transport)
        {
            ServerName = serverName;
            Url = url;
            Transport = transport;
            // Sets empty session lists instead of nulls. IsAuthorized is still false at this
            // point, so no LOGOUT call is sent.
            Logout();

            // With a null transport, no change notices are subscribed.
            if (transport != null)
            {
                transport.Changed += OnChanged;
            }
        }

        public string ServerName { get; }

        public string Url { get; }

        public IServerTransport Transport { get; }

        public bool IsAuthorized { get; private set; }

        public string UserName { get; private set; }

        public IReadOnlyList<string> Permissions { get; private set; }

        public IReadOnlyList<string> Features { get; private set; }

        public IReadOnlyList<TSessionConstant> Constants { get; private set; }

        public IReadOnlyList<TDictionary> Dictionaries { get; private set; }

        /// <summary>
        /// Logs in and loads the session data; a failure is logged and leaves the server logged
        /// out.
        /// </summary>
        public Task<bool> Login(string user, string password)
        {
            return Task.Run(() =>
            {
                try
                {
                    // LOGIN must come first. Its result is discarded, and a failure throws, which
                    // skips every load below.
                    Call(MethodIdCM.LOGIN, user, password);
                    Permissions = Call(MethodIdCM.GET_PERMISSIONS).Cast<string>().ToList();
                    Features = Call(MethodIdCM.GET_FEATURES).Cast<string>().ToList();
                    Constants = Call(MethodIdCM.GET_SESSION_CONSTANTS).Cast<TSessionConstant>().ToList();
                    Dictionaries = Call(MethodIdCM.GET_DICTIONARIES).Cast<TDictionary>().ToList();
                    // UserName and IsAuthorized are set only after every load has succeeded.
                    UserName = user;
                    IsAuthorized = true;
                }
                catch (Exception e)
                {
                    // Clears any partly loaded lists. LOGOUT is sent only if the server was
                    // already authorized from an earlier login.
                    Logout();
                    MessageHelper.LogError("Login of " + user + " to " + ServerName + " failed: " + e.Message, e);
                }

                return IsAuthorized;
            });
        }

        public Task Logout()
        {
            var wasAuthorized = IsAuthorized;

            // Local state is cleared synchronously, so callers see the logged-out state at once
            // while LOGOUT may still be running on a worker thread.
            IsAuthorized = false;
            UserName = null;
            Permissions = Features = new string[0];
            Constants = new TSessionConstant[0];
            Dictionaries = new TDictionary[0];

            // Only a previously authorized session sends LOGOUT; otherwise an already completed
            // task is returned.
            return wasAuthorized ? Task.Run(() => Call(MethodIdCM.LOGOUT)) : Task.CompletedTask;
        }

        public override string ToString()
        {
            return ServerName;
        }

        /// <summary>
        /// The server's change notice reaches the open lists on the UI thread, each list getting
        /// the objects its row type is made from.
        /// </summary>
        private void OnChanged(IReadOnlyList<object> objects)
        {
            // Each object is built with the first constructor of the viewer's row type that takes
            // the object and this server. Objects without such a constructor yield null, and
            // OfType drops them.
            MainManager.Invoke(() => ReloadNotifyManager.Instance.Notify(type => objects
                .Select(obj => CasinoServiceMethodCall.MadeFrom(type, obj)?.Invoke(new[] { obj, this }))
                .OfType<BLBase>().ToList()));
        }

        private IReadOnlyList<object> Call(MethodId methodId, params object[] parameters)
        {
            // Returns only the reply's objects; its TotalRecords is not used here.
            return Transport.Call(methodId.Name, parameters).Objects;
        }
    }
}
