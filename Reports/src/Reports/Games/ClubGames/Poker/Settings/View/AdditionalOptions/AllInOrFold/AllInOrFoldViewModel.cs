/*
 * View model for the all-in-or-fold option. Its own enable message and the enable-changed messages
 * for Flipout and Forced showdown are all routed to base handlers. Its OnCheckOption override
 * broadcasts an AllInOrFoldOptionEnableChangedMessage, so other option view models on the same
 * messenger can react to it.
 */
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.Common.Messages;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.AllInOrFold
{
    internal class AllInOrFoldViewModel : BasePokerTableGroupOptionViewModel
    {
        public AllInOrFoldViewModel(IMessenger messenger) : base(messenger, PokerTableGroupOptionType.AllInOrFold)
        {
            messenger.Register<AllInOrFoldOptionEnabledMessage>(this, OnOptionEnabledChanged);
            // The Flipout and Forced showdown messages share the same base OnOptionCheckedMessage
            // handler.
            messenger.Register<FlipoutOptionEnableChangedMessage>(this, OnOptionCheckedMessage);
            messenger.Register<ForcedShowdownEnableChangedMessage>(this, OnOptionCheckedMessage);
        }

        protected override WebDocPage DocPage => WebDocPages.DOCS_URL_ALL_IN_OR_FOLD;

        /// <summary>
        /// Forwards the new checked state as a message, so listeners get the same boolean that was
        /// passed in.
        /// </summary>
        protected override void OnCheckOption(bool optionChecked)
        {
            messenger.Send(new AllInOrFoldOptionEnableChangedMessage(optionChecked));
        }
    }
}
