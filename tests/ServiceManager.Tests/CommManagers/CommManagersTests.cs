using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class CommManagersTests
    {
        public class TAccCasinoBalance : TBaseObject
        {
            public string face;
        }

        public class TAvatarsPack : TBaseObject
        {
            public string name;
        }

        private class BalanceFilter
        {
            public string face;
        }

        private class BalanceRow : BLBase
        {
            protected BalanceRow(TAccCasinoBalance transport, IServer server)
                : base(transport, server)
            {
                Face = transport.face;
            }

            public string Face { get; }
        }

        private class PackRow : BLBase
        {
            private PackRow(TAvatarsPack transport, IServer server)
                : base(transport, server)
            {
                Name = transport.name;
            }

            public string Name { get; }
        }

        private class Viewer : IViewer
        {
            public List<BLBase> Objects { get; } = new List<BLBase>();

            public void Refresh(IReadOnlyList<BLBase> objects, IReadOnlyList<object> parameters)
            {
                Objects.AddRange(objects);
            }

            public void Reset()
            {
            }
        }

        private static readonly string SeedPath = WriteSeed();

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();

            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "VIEW_ACCOUNTING" ] } ],
                  "features": [ "Accounting" ],
                  "objects": {
                    "TSessionConstant": [ { "group": "UserTypes", "name": "Player", "id": { "id": "7" } } ],
                    "TDictionary": [ { "name": "DYID_FACES", "items": [ { "id": { "id": "1" }, "value": "North" } ] } ],
                    "{{typeof(TAccCasinoBalance).FullName}}": [
                      { "guid": { "id": "b1" }, "face": "north" },
                      { "guid": { "id": "b2" }, "face": "south" },
                      { "guid": { "id": "b3" }, "face": "north" } ]
                  }
                }
                """);

            return path;
        }

        private static ServerConnect NewServer()
        {
            return new ServerConnect("test-" + Guid.NewGuid(), "http://localhost", new ServerStandIn(SeedPath));
        }

        [Fact]
        public async Task SeededOperatorLogsInAndWrongPasswordIsRefused()
        {
            var server = NewServer();

            Assert.True(await server.Login("admin", "secret"));
            Assert.True(server.IsAuthorized);
            Assert.Equal(new[] { "VIEW_ACCOUNTING" }, server.Permissions);
            Assert.Equal(new[] { "Accounting" }, server.Features);
            Assert.Equal("7", server.Constants.Single(constant => constant.name == "Player").id.id);
            Assert.Equal("North", server.Dictionaries.Single().items.Single().value);

            var refused = NewServer();

            Assert.False(await refused.Login("admin", "wrong"));
            Assert.False(refused.IsAuthorized);
            Assert.Empty(refused.Permissions);
            Assert.Contains("Login of admin to " + refused.ServerName + " failed: Wrong user name or password.",
                TestLog.ReadMain());
        }

        [Fact]
        public async Task FilteredListComesBackAsTargetTypeWithTotal()
        {
            var server = NewServer();

            var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_ACC_CLUB_GAMES_BALANCE, server,
                new object[] { new BalanceFilter { face = "north" } }, typeof(BalanceRow));

            Assert.True(result.IsLoaded);
            Assert.Equal(2, result.TotalRecords);
            Assert.Equal(new[] { "b1", "b3" }, result.Objects.Cast<BalanceRow>().Select(row => row.Guid.Value));
            Assert.All(result.Objects.Cast<BalanceRow>(), row => Assert.Same(server, row.Server));
        }

        [Fact]
        public async Task SetThenGetReturnsWhatWasSet()
        {
            var server = NewServer();
            var viewer = new Viewer();

            ReloadNotifyManager.Instance.Register(viewer);

            var set = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_STANDARD_AVATARS_PACK, server,
                new object[] { new TAvatarsPack { name = "Animals" } }, typeof(PackRow));

            ReloadNotifyManager.Instance.Unregister(viewer);

            var added = (PackRow)set.Objects.Single();

            Assert.Equal(ObjectStatus.New, added.StatusState);
            Assert.Contains(added, viewer.Objects);

            var got = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_AVATARS_PACK_FOR_EDIT, server, added.Guid, typeof(PackRow));

            Assert.Equal("Animals", ((PackRow)got.Objects.Single()).Name);
            Assert.Equal(added.Guid, got.Objects.Cast<PackRow>().Single().Guid);
        }

        [Fact]
        public async Task UnknownMethodIsNotLoaded()
        {
            var result = await SimplifiedServiceCall.AsyncCallTask(new MethodId("NO_SUCH_METHOD", "No such method"), NewServer());

            Assert.False(result.IsLoaded);
            Assert.Empty(result.Objects);
        }
    }
}
