using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Reports.Common.Server;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator;

namespace Com.Torsatra.ServiceManager
{
    /// <summary>
    /// The explorer of the main window: one root per server of the settings, each connected to a
    /// game-server stand-in made from the seed file; a change of the list is saved.
    /// </summary>
    public class ExplorerController : BLControllerBase, IServerList
    {
        private readonly ClientSettingsConfig settings;

        private readonly List<ServerConnect> servers = new List<ServerConnect>();

        public ExplorerController(ExplorerDescriptor explorer, ClientSettingsConfig settings)
            : base(explorer, new TreeNavigatorViewModel(settings))
        {
            this.settings = settings;

            foreach (var server in settings.Servers)
            {
                Connect(server.Name, server.Url);
            }
        }

        /// <summary>
        /// An explorer was opened from a link; the program shows it in a window of its own.
        /// </summary>
        public event Action<BLControllerBase> ExplorerOpened;

        public IReadOnlyList<ServerConnect> Servers => servers;

        public ServerConnect AddServer(string name, string url)
        {
            Check(name, url, null);
            settings.Servers.Add(new ServerSetting(name, url));
            settings.SaveServers();

            return Connect(name, url);
        }

        public ServerConnect ChangeServer(ServerConnect server, string name, string url)
        {
            Check(name, url, server);
            settings.Servers[settings.Servers.FindIndex(setting => setting.Name == server.ServerName)] = new ServerSetting(name, url);
            settings.SaveServers();
            Disconnect(server);

            return Connect(name, url);
        }

        public void RemoveServer(ServerConnect server)
        {
            settings.Servers.RemoveAll(setting => setting.Name == server.ServerName);
            settings.SaveServers();
            Disconnect(server);
        }

        public override void OpenObject(BLBase obj, bool readOnly, ISaver saver)
        {
            new ObjectCardForm(obj, readOnly ? null : saver, this).Show();
        }

        public override void OpenExplorer(IExplorerLink link)
        {
            if (!ConfigurationManager.Reports.Explorers.TryGetValue(link.Explorer, out var explorer))
            {
                base.OpenExplorer(link);
            }

            ExplorerOpened?.Invoke(new ObjectExplorerController(explorer, this, link));
        }

        private void Check(string name, string url, ServerConnect changed)
        {
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(url))
            {
                throw new LogicException("A server needs a name and an address.");
            }

            if (servers.Any(server => server != changed && server.ServerName == name))
            {
                throw new LogicException("There is already a server named " + name + ".");
            }
        }

        private ServerConnect Connect(string name, string url)
        {
            var server = new ServerConnect(name, url, new ServerStandIn(settings.StandInSeed, url));

            servers.Add(server);
            AddServer(server).List.Add(new BLServerSummaryInfo(server));

            return server;
        }

        private void Disconnect(ServerConnect server)
        {
            if (server.IsAuthorized)
            {
                _ = Logout(server);
            }

            RemoveRoot(server);
            TreeNavigator.AddActionToolItems(new BaseToolItemViewModel[0]);
            Grid.ShowList(new object[0], typeof(object));
            servers.Remove(server);
        }
    }
}
