using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Common;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.View.AdditionalOptions.Disconnection
{
    /// <summary>
    /// A player who loses the connection is protected from folding for a while.
    /// </summary>
    internal class DisconnectionAdditionalViewModel : BasePokerTableGroupOptionViewModel
    {
        public DisconnectionAdditionalViewModel(IMessenger messenger)
            : base(messenger, PokerTableGroupOptionType.DisconnectionProtection)
        {
        }

        protected override WebDocPage DocPage => WebDocPages.DOCS_URL_POKER_TABLE_ADDITIONAL_OPTIONS;
    }
}
