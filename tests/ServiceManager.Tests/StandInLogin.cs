using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.ReportsBase.Preferences;
using Com.Torsatra.ServiceManager.StandIn;
using Xunit;

namespace ServiceManager.Tests
{
    internal static class StandInLogin
    {
        /// <summary>
        /// The seed the program ships, beside the tests.
        /// </summary>
        public static readonly string ShippedSeed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");

        /// <summary>
        /// An address of this machine at a port free when first asked, where the stand-ins serve
        /// their files.
        /// </summary>
        public static readonly string LocalUrl = FreeLocalUrl();

        private static string FreeLocalUrl()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);

            port.Start();
            var url = "http://localhost:" + ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();

            return url;
        }

        /// <summary>
        /// A server of its own over the stand-in seeded from the file, logged in as the seed's admin.
        /// </summary>
        public static async Task<ServerConnect> LogIn(string seedPath, string url = "http://127.0.0.1:9")
        {
            var server = new ServerConnect("test-" + Guid.NewGuid(), url, new ServerStandIn(seedPath));

            Assert.True(await server.Login("admin", seedPath == ShippedSeed ? "admin" : "secret"));

            return server;
        }

        /// <summary>
        /// The program's next start gets one server, Main, at the address, over a stand-in seeded
        /// with the text, and keeps its preferences in a folder of its own.
        /// </summary>
        public static void Configure(string seed, string url = "http://main/")
        {
            var folder = Path.Combine(Path.GetTempPath(), "sm-start-" + Guid.NewGuid());
            var settings = ClientSettingsConfig.Instance;

            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "seed.json"), seed);
            File.WriteAllText(Path.Combine(folder, "Servers.xml"), "<servers><server name=\"Main\" url=\"" + url + "\" /></servers>");
            settings.StandInSeed = Path.Combine(folder, "seed.json");
            settings.UserSettingsPath = Path.Combine(folder, "Servers.xml");
            PreferenceManager.Instance.Folder = folder;
        }
    }
}
