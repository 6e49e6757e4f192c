/*
 * Binds one server to its session data. Only Server is stored; every other member looks up
 * SessionDataCache.Instance with that server on each read, so the values always follow what the
 * cache holds at that moment. Constants, Dictionaries, Features and ServerFormatProvider all come
 * from that one session data object.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// A server with its session data, handed to windows and converters.
    /// </summary>
    public class SessionContext
    {
        public SessionContext(IServer server)
        {
            Server = server;
        }

        public IServer Server { get; }

        public BLSessionData SessionData
        {
            get { return SessionDataCache.Instance[Server]; }
        }

        public BLConstants Constants
        {
            get { return SessionData.Constants; }
        }

        public BLDictionaries Dictionaries
        {
            get { return SessionData.Dictionaries; }
        }

        public ICollection<FeatureKeys> Features
        {
            get { return SessionData.Features; }
        }

        public ServerFormatProvider ServerFormatProvider
        {
            get { return SessionData.ServerFormatProvider; }
        }

        public WebDocPageUrl WebDocPageUrl
        {
            // Not kept: each read builds a new WebDocPageUrl from the server's Url.
            get { return new WebDocPageUrl(Server.Url); }
        }
    }
}
