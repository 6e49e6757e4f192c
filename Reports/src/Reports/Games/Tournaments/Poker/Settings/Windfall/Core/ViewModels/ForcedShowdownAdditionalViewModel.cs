/*
 * Edits the Forced showdown flag of a windfall setting. Through the messenger it listens for
 * checked changes of the All-in-or-fold and Flipout options. It broadcasts its own state with
 * ForcedShowdownOptionCheckedMessage, the message the Flipout view model subscribes to. Its
 * enabled state does not arrive as a message but is set by GameMetaTypeChanged.
 */
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Common.Games;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.ViewModels;

internal class ForcedShowdownAdditionalViewModel : WindfallOptionViewModel
{
    private readonly IMessenger messenger;

    public ForcedShowdownAdditionalViewModel(IMessenger messenger) : base(WindfallOptionType.ForcedShowdown)
    {
        this.messenger = messenger;

        messenger.Register<AllInOrFoldOptionCheckedMessage>(this, OnOptionCheckedMessage);
        messenger.Register<FlipoutOptionCheckedMessage>(this, OnOptionCheckedMessage);
    }

    protected override WebDocPage DocPage => WebDocPages.DOCS_URL_POKER_TABLE_ADDITIONAL_OPTIONS;

    /// <summary>
    /// Builds an OptionEnabledMessage locally and hands it straight to the base handler. The option
    /// is therefore enabled only when the game type is Poker and disabled for any other type.
    /// </summary>
    public void GameMetaTypeChanged(GameMetaType gameMetaType)
    {
        OnOptionEnabledMessage(new OptionEnabledMessage(gameMetaType == GameMetaType.Poker));
    }

    protected override bool CalcCheckOption(PokerWindfallSetting windfallSetting)
    {
        return windfallSetting.ForcedShowdown;
    }

    protected override void SaveInternal(PokerWindfallSetting windfallSetting)
    {
        windfallSetting.ForcedShowdown = OptionChecked;
    }

    protected override void Reset(PokerWindfallSetting windfallSetting)
    {
        windfallSetting.ForcedShowdown = false;
    }

    protected override void OnCheckOption(bool optionChecked)
    {
        messenger.Send(new ForcedShowdownOptionCheckedMessage(optionChecked));
    }
}
