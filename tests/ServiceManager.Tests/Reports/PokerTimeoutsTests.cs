using System;
using System.IO;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts.View;
using Xunit;

namespace ServiceManager.Tests
{
    public class PokerTimeoutsTests
    {
        [Fact]
        public void KoAnimationUploadsAtOnceResetsToTheDefaultAndSavesItsTimeInSeconds()
        {
            var config = new AnimationConfig(new FileStorageItem(new BLBaseGUID("f0"), "default.zip", new byte[] { 1 })) { Enabled = true, Time = TimeSpan.FromMilliseconds(2500) };
            var viewModel = new BustedPlayerAnimationKoTournamentsViewModel();
            var upload = Path.Combine(Path.GetTempPath(), "ko-" + Guid.NewGuid() + ".zip");

            File.WriteAllBytes(upload, new byte[] { 7 });
            viewModel.Init(config);

            Assert.Equal((2.5m, "default.zip", "f0"), (viewModel.Time, viewModel.FileName, viewModel.FileId));

            viewModel.UploadFileCommand.Execute(upload);

            Assert.Equal((false, Path.GetFileName(upload)), (config.IsDefault, viewModel.FileName));
            Assert.Equal(new byte[] { 7 }, config.File.Bytes);

            viewModel.ResetFileCommand.Execute(null);
            viewModel.Time = 1.5m;
            viewModel.Enabled = false;
            viewModel.Save();

            Assert.Equal((true, "default.zip", TimeSpan.FromMilliseconds(1500), false), (config.IsDefault, viewModel.FileName, config.Time, config.Enabled));
        }
    }
}
