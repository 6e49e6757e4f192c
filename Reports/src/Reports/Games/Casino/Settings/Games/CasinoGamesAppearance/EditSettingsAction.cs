/*
 * Opens the casino tab management window for the selected appearance row, behind the edit-settings
 * permission. Execute builds a session context, a repository and a settings view model factory on
 * the row's server. It hands them to the view model together with the row's face and tab.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance
{
  using Com.Torsatra.ServiceManager.Reports.Reports.Common;
  using Com.Torsatra.ServiceManager.Reports.Reports.Games.Casino.Settings.Games.CasinoGamesAppearance.View;
  using Com.Torsatra.ServiceManager.Reports.Base;
  using Com.Torsatra.ServiceManager.ReportsBase;
  using Com.Torsatra.ServiceManager.BizLogic;
  using Com.Torsatra.ServiceManager.Reports.Common;
  using System.Windows;

  internal class EditSettingsAction : SingleSelectionAction
  {
    public override string GetCaption() => "Edit settings";

    protected override string Permission { get; } = "Edit casino games appearance settings";

    protected override void Execute(BLBase selectedObject)
    {
      // The cast throws if the action is attached to any other report type.
      var casinoLobbyTab = (CasinoGameAppearanceReport)selectedObject;

      var server = casinoLobbyTab.Server;
      var sessionContext = new SessionContext(server);
      var appearancesRepository = new CasinoGameAppearancesRepository(server);
      var gameSettingsViewModelFactory = new GameSettingsViewModelFactory(server);
      var viewModel = new ManageCasinoTabViewModel(casinoLobbyTab.Face, casinoLobbyTab.CasinoTab, sessionContext,
        appearancesRepository, gameSettingsViewModelFactory);
      var window = new ManageCasinoTabWindow(viewModel);
      // Show returns at once, so Execute ends before editing finishes.
      window.Show();
    }
  }
}
