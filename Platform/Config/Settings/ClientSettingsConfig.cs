using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AppSettings = System.Configuration.ConfigurationManager;

namespace Com.Torsatra.ServiceManager.Config.Settings
{
    /// <summary>
    /// Client settings, read from the appSettings of the program's config file; the server list
    /// the user has saved overrides the config file's.
    /// </summary>
    public class ClientSettingsConfig
    {
        private const string ServerKey = "Server:";

        private List<ServerSetting> servers;

        private string userSettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Torsatra", "ServiceManager", "Servers.xml");

        private ClientSettingsConfig()
        {
            bool.TryParse(AppSettings.AppSettings["IsTestMode"], out var isTestMode);
            IsTestMode = isTestMode;
            StandInSeed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppSettings.AppSettings["StandInSeed"] ?? "seed.json");
        }

        public static ClientSettingsConfig Instance { get; } = new ClientSettingsConfig();

        public bool IsTestMode { get; set; }

        /// <summary>
        /// The seed file of the game-server stand-in each server connects to.
        /// </summary>
        public string StandInSeed { get; set; }

        /// <summary>
        /// The user's server list file; setting it reads the list again.
        /// </summary>
        public string UserSettingsPath
        {
            get => userSettingsPath;
            set
            {
                userSettingsPath = value;
                servers = null;
            }
        }

        /// <summary>
        /// The user's saved list, else the config file's "Server:&lt;name&gt;" = url entries; a change
        /// is kept by SaveServers.
        /// </summary>
        public List<ServerSetting> Servers => servers ?? (servers = LoadServers());

        public void SaveServers()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(UserSettingsPath));
            new XElement("servers", Servers.Select(server => new XElement("server", new XAttribute("name", server.Name), new XAttribute("url", server.Url)))).Save(UserSettingsPath);
        }

        private List<ServerSetting> LoadServers()
        {
            if (File.Exists(UserSettingsPath))
            {
                return XElement.Load(UserSettingsPath).Elements("server").Select(server => new ServerSetting((string)server.Attribute("name"), (string)server.Attribute("url"))).ToList();
            }

            return AppSettings.AppSettings.AllKeys.Where(key => key.StartsWith(ServerKey))
                .Select(key => new ServerSetting(key.Substring(ServerKey.Length), AppSettings.AppSettings[key])).ToList();
        }
    }

    public class ServerSetting
    {
        public ServerSetting(string name, string url)
        {
            Name = name;
            Url = url;
        }

        public string Name { get; }

        public string Url { get; }
    }
}
