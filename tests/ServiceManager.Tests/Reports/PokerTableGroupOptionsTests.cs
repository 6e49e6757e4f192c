/*
 * Checks two poker table option view models in isolation, driven only through a DevExpress
 * Messenger and direct property sets: the all-in-or-fold option and the all-in cashout fee limit.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.AllInCashout;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.AllInOrFold;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common.Messages;
using DevExpress.Mvvm;
using Xunit;

namespace ServiceManager.Tests
{
    public class PokerTableGroupOptionsTests
    {
        [Fact]
        public void AllInOrFoldTellsWhenCheckedAndGivesWayToFlipoutAndToBeingDisabled()
        {
            var messenger = new Messenger();
            var option = new AllInOrFoldViewModel(messenger);
            var sent = new List<bool>();

            // Records each broadcast of the checked state. The expected sequence is true, false,
            // true, false: checking the option, being unchecked when flipout is enabled, checking
            // it again, and being unchecked when the option itself is disabled. Disabling flipout
            // sends nothing and leaves the check alone.
            messenger.Register<AllInOrFoldOptionEnableChangedMessage>(this, message => sent.Add(message.OptionChecked));
            option.OptionChecked = true;
            messenger.Send(new FlipoutOptionEnableChangedMessage(false));

            Assert.True(option.OptionChecked);

            messenger.Send(new FlipoutOptionEnableChangedMessage(true));

            Assert.False(option.OptionChecked);

            option.OptionChecked = true;
            messenger.Send(new AllInOrFoldOptionEnabledMessage(false));

            Assert.Equal((false, false), (option.OptionChecked, option.OptionEnabled));
            Assert.Equal(new[] { true, false, true, false }, sent);
        }

        [Fact]
        public void AllInCashoutFeeAbove100IsAnErrorOnlyWhileChecked()
        {
            // A fee of 101 is out of range, but validation reports it only while the option is
            // checked. A fee of 100 passes, so the limit is inclusive.
            var option = new AllInCashoutAdditionalViewModel(new Messenger(), true) { AllInCashoutFee = 101 };

            option.Validate(nameof(option.AllInCashoutFee));
            Assert.Empty(option.GetErrors(nameof(option.AllInCashoutFee)));

            option.OptionChecked = true;
            option.Validate(nameof(option.AllInCashoutFee));
            Assert.Single(option.GetErrors(nameof(option.AllInCashoutFee)));

            option.AllInCashoutFee = 100;
            option.Validate(nameof(option.AllInCashoutFee));
            Assert.Empty(option.GetErrors(nameof(option.AllInCashoutFee)));
        }
    }
}
