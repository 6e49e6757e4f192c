using System;
using System.IO;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.CommManagers;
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
        /// A server of its own over the stand-in seeded from the file, logged in as the seed's admin.
        /// </summary>
        public static async Task<ServerConnect> LogIn(string seedPath, string url = "http://127.0.0.1:9")
        {
            var server = new ServerConnect("test-" + Guid.NewGuid(), url, new ServerStandIn(seedPath));

            Assert.True(await server.Login("admin", seedPath == ShippedSeed ? "admin" : "secret"));

            return server;
        }
    }
}
