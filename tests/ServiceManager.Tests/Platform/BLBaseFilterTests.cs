/*
 * Checks that SerializeFilter and DeserializeFilter carry a filter subclass's own fields and its
 * Name through a round trip, attach the server passed at deserialization rather than the one the
 * filter was made with, and mark data saved under a different ClassVersion as invalid.
 * PlayerFilter is a minimal serializable filter stamped with version 7.7.7, and Server a minimal
 * IServer. The second test finds that version text inside the serialized bytes and overwrites it
 * in place to fake an older save.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Com.Torsatra.ServiceManager.BizLogic;
using Xunit;

namespace ServiceManager.Tests
{
    public class BLBaseFilterTests
    {
        [Serializable]
        [ClassVersion("7.7.7")]
        private class PlayerFilter : BLBaseFilter
        {
            private readonly int limit;

            public PlayerFilter(IServer server, int limit)
                : base(server)
            {
                this.limit = limit;
            }

            /// <summary>
            /// Deserialization goes through this constructor; the first test shows the readonly
            /// limit still comes back as 50 with an empty body here.
            /// </summary>
            protected PlayerFilter(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            public int Limit => limit;

            public string Login { get; set; }

            public BLBaseGUID Status { get; set; }
        }

        private class Server : IServer
        {
            public string ServerName => "main";

            public string Url => "local";
        }

        [Fact]
        public void DeserializedFilterKeepsItsValuesAndGetsTheGivenServer()
        {
            var filter = new PlayerFilter(new Server(), 50) { Name = "mine", Login = "bob*", Status = new BLBaseGUID("3") };
            var server = new Server();

            // Two different Server instances are used, so the Same check below proves the copy
            // takes the one given here.
            var copy = (PlayerFilter)BLBaseFilter.DeserializeFilter(BLBaseFilter.SerializeFilter(filter), server);

            Assert.False(copy.IsInvalidVersion);
            Assert.Same(server, copy.Server);
            Assert.Equal(("mine", "bob*", 50, new BLBaseGUID("3")), (copy.Name, copy.Login, copy.Limit, copy.Status));
        }

        [Fact]
        public void FilterSavedUnderAnotherClassVersionIsInvalid()
        {
            // ToArray copies the stream's bytes so they can be patched.
            byte[] data = BLBaseFilter.SerializeFilter(new PlayerFilter(new Server(), 1)).ToArray();
            string text = Encoding.ASCII.GetString(data);
            // Split gives one more part than there are matches, so skipping the first must leave
            // exactly one: the version must occur once, or the patch below could hit the wrong
            // spot.
            Assert.Single(text.Split(new[] { "7.7.7" }, StringSplitOptions.None).Skip(1));
            byte[] older = Encoding.ASCII.GetBytes("7.7.6");
            // "7.7.6" has the same length as "7.7.7", so only the version changes and every later
            // offset in the stream stays valid.
            Array.Copy(older, 0, data, text.IndexOf("7.7.7", StringComparison.Ordinal), older.Length);

            var copy = BLBaseFilter.DeserializeFilter(new MemoryStream(data), new Server());

            Assert.True(copy.IsInvalidVersion);
        }
    }
}
