/*
 * Provides the report action that opens a level benefit details window for a selected player
 * level, with the logic and data type behind it. The action is enabled only for levels that are
 * neither manual nor default. Executing it builds a logic object that creates the repository and
 * view model, shows the window, and then starts loading. The loaded data arrives as
 * PlayerLevelPayoutDetails, which adds a player count and bonus counter rows to the shared
 * promotion payout fields.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Promotions.Common.Details;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels.Details;

public class PlayerLevelPayoutDetailsAction : SingleSelectionAction
{
  protected override string Permission => "Level benefit details";

  public override string GetCaption()
  {
    return "Level benefit details";
  }

  protected override bool CheckState(BLBase selectedObject)
  {
    if (!base.CheckState(selectedObject))
    {
      return false;
    }

    // The cast expects the selection to be a BLCompPointsLevelsReport row; any other BLBase type
    // throws here.
    var level = (BLCompPointsLevelsReport)selectedObject;
    return !level.Manual && !level.Default;
  }

  protected override void Execute(BLBase selectedObject)
  {
    var level = (BLCompPointsLevelsReport)selectedObject;
    var logic = new PlayerLevelPayoutDetailsActionLogic(level.Server);
    logic.Call(level.Name, level.Guid);
  }
}

internal class PlayerLevelPayoutDetailsActionLogic
{
  private readonly IFormatProvider formatProvider;
  private readonly CompPointsLevelsRepository compPointsLevelsRepository;

  public PlayerLevelPayoutDetailsActionLogic(IServer server)
  {
    // The format provider comes from the per-server session cache, so the window formats values by
    // that server's settings.
    formatProvider = SessionDataCache.Instance[server].ServerFormatProvider;
    compPointsLevelsRepository = new CompPointsLevelsRepository(server);
  }

  public void Call(string name, BLBaseGUID levelId)
  {
    var viewModel = new Users.Player.LevelsControl.PlayerLevels.Details.View.PlayerLevelPayoutDetailsViewModel(
        compPointsLevelsRepository, formatProvider);
    var view = new View.PlayerLevelPayoutDetailsWindow(viewModel);
    // The window is shown before Load runs, so it opens at once and the view model's loading state
    // covers the time the request is in flight.
    view.Show();

    viewModel.Load(name, levelId);
  }
}

internal class PlayerLevelPayoutDetails : BasePromotionPayoutDetails
{
  protected PlayerLevelPayoutDetails(
      TPlayerLevelPayoutDetails promotionPayoutDetails, IServer server)
      : base(promotionPayoutDetails, server)
  {
    PlayersCount = promotionPayoutDetails.playersCount;

    PromoBonusCounters =
        GetPromoBonusCounters(promotionPayoutDetails.promoBonusCounters, server);
  }

  public long? PlayersCount { get; }

  public IReadOnlyList<PromoBonusCounterRow> PromoBonusCounters { get; }
}
