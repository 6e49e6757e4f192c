/*
 * Opens a settings editing window for the server of the selected report object. Execute builds a
 * repository, a template navigation service, and feature and session services for that server,
 * then passes them into a view model. It reloads the current report only after a successful save.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.TemplatesList;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.Timeouts
{
    internal class EditPokerTimeoutsSettingsAction : SingleSelectionAction
    {
        public override string GetCaption()
        {
            return "Edit settings";
        }

        protected override string Permission => "Edit poker games other settings";

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            IServer server = selectedObject.Server;
            var repository = new TimeoutsSettingsRepository(server);
            var templateNavigationService = new MessageTemplateNavigationService(server);
            var viewModel = new PokerTimeoutsSettingsViewModel(repository, templateNavigationService, new FeaturesService(server), new SessionContext(server));
            // Reads controller.CurrentReportContext when Saved fires rather than when the action
            // runs, so the reload targets whichever report context is current at save time; a
            // false result skips the reload.
            void HandleSave(bool isSaved)
            {
                if (!isSaved)
                {
                    return;
                }

                controller.CurrentReportContext.ReloadReport();
            }

            // The handler is attached before the window is created and shown, so any save made
            // from the window reaches it.
            viewModel.Saved += HandleSave;
            var window = new PokerTimeoutsSettingsWindow(viewModel);
            window.Show();
        }

        protected override void Execute(BLBase selectedObject)
        {
            // Only the overload with a controller works, because the reload after saving needs the
            // controller.
            throw new System.NotSupportedException();
        }
    }
}
