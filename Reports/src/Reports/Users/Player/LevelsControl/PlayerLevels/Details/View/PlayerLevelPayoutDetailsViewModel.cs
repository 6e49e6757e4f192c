/*
 * Backs the level benefit details window. Load sets the displayed name and starts an asynchronous
 * fetch through the repository, and SetData copies the result into bindable properties and the
 * prize details view model.
 */
using System;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common.Details;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common.Details.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Details.View;

internal class PlayerLevelPayoutDetailsViewModel : BasePromotionPayoutDetailsViewModel
{
  private readonly CompPointsLevelsRepository compPointsLevelsRepository;
  private long playersCount;

  public PlayerLevelPayoutDetailsViewModel(
      CompPointsLevelsRepository compPointsLevelsRepository,
      IFormatProvider formatProvider) : base(formatProvider)
  {
    this.compPointsLevelsRepository = compPointsLevelsRepository;
  }

  public long PlayersCount
  {
    get => playersCount;
    private set => SetPropertyValue(ref playersCount, value);
  }

  public void Load(string name, BLBaseGUID levelId)
  {
    PromotionName = name;

    // LoadAsync is async void, so Load returns at once, and errors are reported inside it rather
    // than passed to the caller.
    LoadAsync(levelId);
  }

  private async void LoadAsync(BLBaseGUID playerLevelId)
  {
    try
    {
      IsLoading = true;

      var result = await compPointsLevelsRepository.GetPayoutDetails(playerLevelId);

      IsLoading = false;

      // When IsLoaded is false nothing is set and the window keeps its defaults; First throws on
      // an empty Objects, and the catch below handles that.
      if (result.IsLoaded)
      {
        var payoutDetails = result.Objects.Cast<PlayerLevelPayoutDetails>().First();
        SetData(payoutDetails);
      }
    }
    catch (Exception e)
    {
      MessageHelper.ProcessError(e);
    }
  }

  protected override void SetData(BasePromotionPayoutDetails payoutDetails)
  {
    base.SetData(payoutDetails);

    var playerLevelPayoutDetails = (PlayerLevelPayoutDetails)payoutDetails;
    // A null count from the server is shown as 0.
    PlayersCount = playerLevelPayoutDetails.PlayersCount ?? 0;
    PrizeDetailsViewModel.SetData(playerLevelPayoutDetails.PromoBonusCounters);
  }
}
