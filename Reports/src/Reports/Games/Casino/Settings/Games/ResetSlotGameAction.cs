/*
 * Offers a reset of the selected casino game's machines, enabled only for games configured with a
 * machine lobby or room lobby option. Execute shows a reset form with a warning and two reset
 * choices. When the user confirms, the chosen option is sent as a flag with the game guid in an
 * asynchronous casino service call.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games
{
  using Com.Torsatra.ServiceManager.CommManagers;
  using Com.Torsatra.ServiceManager.Reports.Common;
  using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
  using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Common;
  using Com.Torsatra.ServiceManager.Reports.Base;
  using Com.Torsatra.ServiceManager.ReportsBase;
  using Com.Torsatra.ServiceManager.BizLogic;
  using Com.Torsatra.ServiceManager.Reports.Properties;
  using System.Linq;
  using System;
  using System.Windows;
  using System.Windows.Forms;

  internal class ResetSlotGameAction : SingleSelectionAction
  {
    public override string GetCaption()
    {
      return "Reset game";
    }

    protected override string Permission => "Reset casino game";

    protected override bool CheckState(BLBase selectedObject)
    {
      var casinoGame = (CasinoGamesReport)selectedObject;

      var serverCache = SessionDataCache.Instance[casinoGame.Server];
      var gameData = serverCache.GamesConfig.CasinoGamesDictionary[casinoGame.GameName];
      var casinoGameOptions = serverCache.Constants.GamesConfigOptions;

      // The action is available if either lobby option is present among the game's configured
      // options.
      return gameData.Options.Contains(casinoGameOptions.MachineLobby) ||
             gameData.Options.Contains(casinoGameOptions.RoomLobby);
    }

    protected override void Execute(BLBase selectedObject)
    {
      var game = (CasinoGamesReport)selectedObject;

      var form = new Common.ResetSlotGameForm();
      form.Text = GetCaption();
      var warningText = Resources.RESET_GAME_WARNING;
      form.WarningText = string.Format(warningText, game.Caption);

      form.AddResetParameter(Resources.RESET_MACHINES_ONLY_GENERAL_GAME_PARAMS);
      var resetAllText = Resources.RESET_ALL_GAME_GAME_MACHINES;
      form.AddResetParameter(string.Format(resetAllText, game.Caption));

      form.OnReset = () =>
      {
        // Index 0 is the option added first, from RESET_MACHINES_ONLY_GENERAL_GAME_PARAMS, so
        // choosing it sends true. The second option, resetting all of the game's machines, sends
        // false.
        var warmUpMachinesOnly = form.ResetParameterIndex == 0;
        var call = new CasinoServiceMethodCall(MethodIdCM.RESET_GAME_MACHINES, new object[] {game.Guid, warmUpMachinesOnly},
          game.Server);
        // The call is started without awaiting, so the form gets no result back from the server.
        call.StartAsync();
      };
      form.Show();
    }
  }
}
