using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.Dictionaries
{
    /// <summary>
    /// The dictionaries of each logged-in server.
    /// </summary>
    public class AllDictionaries
    {
        public static AllDictionaries Instance { get; } = new AllDictionaries();

        public ServerDictionaries GetDictionaries(IServer server)
        {
            return new ServerDictionaries(SessionDataCache.Instance[server].Dictionaries);
        }
    }

    /// <summary>
    /// The dictionaries of one server, each as texts by id in the server's order.
    /// </summary>
    public class ServerDictionaries
    {
        private readonly BLDictionaries dictionaries;

        public ServerDictionaries(BLDictionaries dictionaries)
        {
            this.dictionaries = dictionaries;
        }

        public IDictionary<BLBaseGUID, string> GetDictionary(string name)
        {
            return dictionaries.GetDictionary(name).ToDictionary(pair => pair.Key, pair => pair.Value);
        }
    }
}
