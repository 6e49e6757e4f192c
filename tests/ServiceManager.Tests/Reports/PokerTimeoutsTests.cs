using System;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;
using Xunit;

namespace ServiceManager.Tests
{
    public class PokerTimeoutsTests
    {
        [Fact]
        public async Task AnimationSendsItsFileOnlyWhenUploadedAndUntilReset()
        {
            var animation = await new TAnimationConfig { enabled = true, timeMillis = 1500 }.CreateAsync(null);

            Assert.Equal((true, TimeSpan.FromMilliseconds(1500)), (animation.Enabled, animation.Time));
            Assert.Null(animation.ConvertToTransport().file);

            animation.SetFile(new FileStorageItem("ko.zip", new byte[] { 7 }));
            var sent = animation.ConvertToTransport();

            Assert.Equal(("ko.zip", 1500L), (sent.file.fileName, sent.timeMillis));

            animation.Reset();

            Assert.Null(animation.ConvertToTransport().file);
        }
    }
}
