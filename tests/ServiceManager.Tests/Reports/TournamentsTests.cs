using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.ViewModels;
using DevExpress.Mvvm;
using Xunit;

namespace ServiceManager.Tests
{
    public class TournamentsTests
    {
        [Fact]
        public void WindfallFlipoutAndForcedShowdownExcludeEachOtherAndSaveOnlyTheCheckedOne()
        {
            var messenger = new Messenger();
            var flipout = new FlipoutAdditionalViewModel(messenger);
            var forcedShowdown = new ForcedShowdownAdditionalViewModel(messenger);
            var setting = new PokerWindfallSetting { Flipout = true, ForcedShowdown = false };
            var bean = new PokerWindfallSettingBean();

            flipout.Init(setting, bean);
            forcedShowdown.Init(setting, bean);

            Assert.Equal((true, false), (flipout.OptionChecked, forcedShowdown.OptionEnabled));

            flipout.OptionChecked = false;
            forcedShowdown.OptionChecked = true;
            messenger.Send(new AllInOrFoldOptionCheckedMessage(false));

            Assert.Equal((false, true), (flipout.OptionEnabled, forcedShowdown.OptionChecked));

            var saved = new PokerWindfallSetting { Flipout = true };
            flipout.Save(saved);
            forcedShowdown.Save(saved);

            Assert.Equal((false, true), (saved.Flipout, saved.ForcedShowdown));

            forcedShowdown.GameMetaTypeChanged(GameMetaType.Casino);
            forcedShowdown.Save(saved);

            Assert.Equal((false, false, true), (forcedShowdown.OptionChecked, saved.ForcedShowdown, flipout.OptionEnabled));
        }

        [Fact]
        public void DealMakingKeepsOneDealTypeAndSavesARatioOnlyForThePrizePoolCondition()
        {
            var viewModel = new DealMakingAdditionalViewModel();
            var setting = new PokerWindfallSetting();
            setting.DealMakingSettings.Enabled = true;
            setting.DealMakingSettings.Equal = true;
            setting.DealMakingSettings.MakeDealTimeoutMinutes = 15;
            setting.DealMakingSettings.ProposedDealTimeoutSeconds = 5;

            viewModel.SetDefault();
            viewModel.Init(setting, new PokerWindfallSettingBean { DealMakingFeatureEnabled = true });
            viewModel.Load();

            Assert.Equal((true, true, false, false, 1m), (viewModel.OptionChecked, viewModel.DealTypeEqual, viewModel.DealTypeIcm, viewModel.ForPrizePoolChecked, viewModel.MinPrizePoolBuyInRatio));

            viewModel.DealTypeEqual = false;
            viewModel.ClickDealTypeEqualCommand.Execute(null);

            Assert.True(viewModel.DealTypeEqual);
            Assert.False(viewModel.Validate());
            Assert.Single(viewModel.GetErrors("ProposedDealTimeoutSeconds"));

            viewModel.ProposedDealTimeoutSeconds = 20;
            viewModel.MinPrizePoolBuyInRatio = 0.5m;

            Assert.True(viewModel.Validate());

            var saved = new PokerWindfallSetting();
            viewModel.Save(saved);

            Assert.Equal((true, true, 15, 20, 0m), (saved.DealMakingSettings.Enabled, saved.DealMakingSettings.Equal, saved.DealMakingSettings.MakeDealTimeoutMinutes, saved.DealMakingSettings.ProposedDealTimeoutSeconds, saved.DealMakingSettings.MinPrizePoolBuyInRatio));

            viewModel.ForPrizePoolChecked = true;

            Assert.False(viewModel.Validate());

            viewModel.Init(setting, new PokerWindfallSettingBean());
            viewModel.Load();
            viewModel.Save(saved);

            Assert.Equal((false, 0), (saved.DealMakingSettings.Enabled, saved.DealMakingSettings.MakeDealTimeoutMinutes));
        }
    }
}
