/*
 * Edits the Flipout flag of a windfall setting and keeps it in step with sibling options through
 * the shared messenger. It listens for option-enabled messages and for checked changes of the
 * All-in-or-fold and Forced showdown options, passing both to base handlers. It announces its own
 * checked state with FlipoutOptionCheckedMessage.
 */
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Messages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.ViewModels;

internal class FlipoutAdditionalViewModel : WindfallOptionViewModel
{
    private readonly IMessenger messenger;

    public FlipoutAdditionalViewModel(IMessenger messenger) : base(WindfallOptionType.Flipout)
    {
        this.messenger = messenger;

        // Among these view models, only this one subscribes to OptionEnabledMessage. The Forced
        // showdown view model gets its enabled state from the game type instead.
        messenger.Register<OptionEnabledMessage>(this, OnOptionEnabledMessage);

        messenger.Register<AllInOrFoldOptionCheckedMessage>(this, OnOptionCheckedMessage);
        messenger.Register<ForcedShowdownOptionCheckedMessage>(this, OnOptionCheckedMessage);
    }

    protected override WebDocPage DocPage => WebDocPages.DOCS_URL_FLIPOUT;

    protected override bool CalcCheckOption(PokerWindfallSetting windfallSetting)
    {
        return windfallSetting.Flipout;
    }

    protected override void SaveInternal(PokerWindfallSetting windfallSetting)
    {
        windfallSetting.Flipout = OptionChecked;
    }

    protected override void Reset(PokerWindfallSetting windfallSetting)
    {
        windfallSetting.Flipout = false;
    }

    protected override void OnCheckOption(bool optionChecked)
    {
        messenger.Send(new FlipoutOptionCheckedMessage(optionChecked));
    }
}
