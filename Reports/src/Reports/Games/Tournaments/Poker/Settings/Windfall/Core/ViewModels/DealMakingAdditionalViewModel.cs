/*
 * Holds the editable deal-making settings of a windfall tournament: three deal-type flags, two
 * timeouts and an optional minimum ratio of prize pool to buy-in. Values come in through
 * InitCheckedOption or SetDefault, are checked by ValidateProperty, and are written back by
 * SaveInternal or cleared by Reset. A stored ratio of 0 stands for the prize-pool condition being
 * off. ForPrizePoolChecked is derived from that 0 on load and turned back into it on save.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.Services;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Poker.Settings.Windfall.Core.ViewModels;

internal class DealMakingAdditionalViewModel : WindfallOptionViewModel
{
    private bool dealTypeByPlaces;
    private bool dealTypeEqual;
    private bool dealTypeICM;
    /// <summary>
    /// Controls both whether MinPrizePoolBuyInRatio is saved and whether its minimum is validated.
    /// </summary>
    private bool forPrizePoolChecked;
    private int makeDealTimeoutMinutes;
    private decimal minPrizePoolBuyInRatio;
    private int proposedDealTimeoutSeconds;

    public DealMakingAdditionalViewModel() : base(WindfallOptionType.Dealmaking)
    {
        ClickDealTypeIcmCommand = new DelegateCommand(OnClickDealTypeIcm);
        ClickDealTypeEqualCommand = new DelegateCommand(OnClickDealTypeEqual);
        ClickDealTypeByPlacesCommand = new DelegateCommand(OnClickDealTypeByPlaces);
    }

    public ICommand ClickDealTypeIcmCommand { get; }
    public ICommand ClickDealTypeEqualCommand { get; }
    public ICommand ClickDealTypeByPlacesCommand { get; }

    public bool DealTypeIcm
    {
        get => dealTypeICM;
        set => SetPropertyValue(ref dealTypeICM, value);
    }

    public bool DealTypeEqual
    {
        get => dealTypeEqual;
        set => SetPropertyValue(ref dealTypeEqual, value);
    }

    public bool DealTypeByPlaces
    {
        get => dealTypeByPlaces;
        set => SetPropertyValue(ref dealTypeByPlaces, value);
    }

    public int MakeDealTimeoutMinutes
    {
        get => makeDealTimeoutMinutes;
        set => SetPropertyValue(ref makeDealTimeoutMinutes, value);
    }

    public int ProposedDealTimeoutSeconds
    {
        get => proposedDealTimeoutSeconds;
        set => SetPropertyValue(ref proposedDealTimeoutSeconds, value);
    }

    public bool ForPrizePoolChecked
    {
        get => forPrizePoolChecked;
        set => SetPropertyValue(ref forPrizePoolChecked, value);
    }

    public decimal MinPrizePoolBuyInRatio
    {
        get => minPrizePoolBuyInRatio;
        set => SetPropertyValue(ref minPrizePoolBuyInRatio, value);
    }

    private BLDealMakingSettings DealMakingSettings => windfallSetting.DealMakingSettings;

    /// <summary>
    /// True when all three deal-type flags are cleared; each click handler uses it to restore the
    /// clicked flag.
    /// </summary>
    private bool NoOneDealTypeChecked => !DealTypeIcm && !DealTypeEqual && !DealTypeByPlaces;

    protected override WebDocPage DocPage => WebDocPages.DOCS_URL_CREATE_WINDFALL_ADDITIONAL_OPTIONS;

    /// <summary>
    /// Runs when the Equal deal type is clicked and reads the flags as they stand at that moment.
    /// If none is set, Equal is set back to true, so a click cannot leave the settings with no deal
    /// type. Example: only Equal is set and the user clears it; all three are now false, so Equal
    /// becomes true again.
    /// </summary>
    private void OnClickDealTypeEqual()
    {
        if (NoOneDealTypeChecked)
            DealTypeEqual = true;
    }

    /// <summary>
    /// Same rule as OnClickDealTypeEqual, applied to ICM.
    /// </summary>
    private void OnClickDealTypeIcm()
    {
        if (NoOneDealTypeChecked)
            DealTypeIcm = true;
    }

    /// <summary>
    /// Same rule as OnClickDealTypeEqual, applied to ByPlaces.
    /// </summary>
    private void OnClickDealTypeByPlaces()
    {
        if (NoOneDealTypeChecked)
            DealTypeByPlaces = true;
    }

    public void Load()
    {
        Show(bean.DealMakingFeatureEnabled);
    }

    /// <summary>
    /// Starting values for a new setting: the option is off and ICM is the only deal type. The
    /// prize-pool condition is off, with its ratio prefilled to 1. Both timeouts are 30, which
    /// clears the minimum of 10 enforced in ValidateProperty.
    /// </summary>
    public void SetDefault()
    {
        OptionChecked = false;
        DealTypeIcm = true;
        DealTypeEqual = false;
        DealTypeByPlaces = false;
        MinPrizePoolBuyInRatio = 1;
        ForPrizePoolChecked = false;
        MakeDealTimeoutMinutes = 30;
        ProposedDealTimeoutSeconds = 30;
    }

    /// <summary>
    /// Copies the stored values into the editable properties. A stored ratio of 0 means there is no
    /// prize-pool condition. In that case MinPrizePoolBuyInRatio and ForPrizePoolChecked are not
    /// assigned and keep their earlier values, for example the defaults from SetDefault.
    /// </summary>
    protected override void InitCheckedOption(PokerWindfallSetting windfallSetting)
    {
        DealTypeIcm = DealMakingSettings.Icm;
        DealTypeEqual = DealMakingSettings.Equal;
        DealTypeByPlaces = DealMakingSettings.ByPlaces;
        MakeDealTimeoutMinutes = DealMakingSettings.MakeDealTimeoutMinutes;
        ProposedDealTimeoutSeconds = DealMakingSettings.ProposedDealTimeoutSeconds;
        if (DealMakingSettings.MinPrizePoolBuyInRatio != 0)
        {
            MinPrizePoolBuyInRatio = DealMakingSettings.MinPrizePoolBuyInRatio;
            ForPrizePoolChecked = true;
        }
    }

    protected override bool CalcCheckOption(PokerWindfallSetting windfallSetting)
    {
        return DealMakingSettings.Enabled;
    }

    /// <summary>
    /// Writes the edited values back with Enabled set to true. The ratio is stored as 0 when the
    /// prize-pool box is unchecked: a ratio of 2 with the box off saves 0, which InitCheckedOption
    /// then reads as unchecked.
    /// </summary>
    protected override void SaveInternal(PokerWindfallSetting windfallSetting)
    {
        windfallSetting.DealMakingSettings.Enabled = true;
        windfallSetting.DealMakingSettings.Icm = DealTypeIcm;
        windfallSetting.DealMakingSettings.Equal = DealTypeEqual;
        windfallSetting.DealMakingSettings.ByPlaces = DealTypeByPlaces;
        windfallSetting.DealMakingSettings.MakeDealTimeoutMinutes = MakeDealTimeoutMinutes;
        windfallSetting.DealMakingSettings.ProposedDealTimeoutSeconds = ProposedDealTimeoutSeconds;
        windfallSetting.DealMakingSettings.MinPrizePoolBuyInRatio = ForPrizePoolChecked ? MinPrizePoolBuyInRatio : 0;
    }

    /// <summary>
    /// Counterpart of SaveInternal that sets every deal-making field to false or 0, including
    /// Enabled.
    /// </summary>
    protected override void Reset(PokerWindfallSetting windfallSetting)
    {
        windfallSetting.DealMakingSettings.Enabled = false;
        windfallSetting.DealMakingSettings.Icm = false;
        windfallSetting.DealMakingSettings.Equal = false;
        windfallSetting.DealMakingSettings.ByPlaces = false;
        windfallSetting.DealMakingSettings.MakeDealTimeoutMinutes = 0;
        windfallSetting.DealMakingSettings.ProposedDealTimeoutSeconds = 0;
        windfallSetting.DealMakingSettings.MinPrizePoolBuyInRatio = 0;
    }

    /// <summary>
    /// Returns the errors for one property. The case labels are matched as text against property
    /// names, so renaming a property without updating its label silently drops its rule.
    /// </summary>
    protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
    {
        switch (propertyName)
        {
            case "MakeDealTimeoutMinutes":
                // Timeouts below 10 are rejected: 9 fails and 10 passes. The same bound applies to
                // the proposed-deal timeout below.
                if (MakeDealTimeoutMinutes < 10)
                    yield return new ValidationError(Resources.MAKE_DEAL_TIMEOUT_CANT_BE_LESS_THAN, false);
                break;
            case "ProposedDealTimeoutSeconds":
                if (ProposedDealTimeoutSeconds < 10)
                    yield return new ValidationError(Resources.PROPOSED_DEAL_TIMEOUT_CANT_BE_LESS_THAN, false);
                break;
            case "MinPrizePoolBuyInRatio":
                // The ratio must be at least 1 only while the prize-pool box is checked. A ratio
                // of 0.5 with the box off passes, because SaveInternal then stores 0 anyway.
                if (MinPrizePoolBuyInRatio < 1 && ForPrizePoolChecked)
                    yield return new ValidationError("Value must be greater or equal 1", false);
                break;
        }
    }
}
