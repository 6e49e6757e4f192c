/*
 * Opens the predefined avatars settings editor for the controller's current server and reloads the
 * current report after a save succeeds. Execute builds a repository, a session context and a pack
 * service for that server and hands all three to the settings view model. It then shows the window
 * and subscribes to the view model's Saved event.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined
{
    public class EditSettingsAction : ServerTreeAction
    {
        protected override string Permission => "Edit predefined avatars settings";

        public override string GetCaption()
        {
            return "Edit settings";
        }

        protected override void Execute(IController controller)
        {
            var server = controller.CurrentServer;

            var repository = new AvatarsPackRepository(server);
            var context = new SessionContext(server);
            var service = new AvatarsPackService(server);
            var viewModel = new PredefinedAvatarsSettingsViewModel(repository, context, service);
            var window = new PredefinedAvatarsSettingsWindow(viewModel);

            window.Show();

            // The handler receives the save outcome and refreshes the report only when it is true,
            // so a failed save leaves the displayed data unchanged.
            viewModel.Saved += isSaved =>
            {
                if (!isSaved)
                {
                    return;
                }

                controller.CurrentReportContext.ReloadReport();
            };
        }

        /// <summary>
        /// Only the controller overload does any work; calling the server-only overload throws.
        /// </summary>
        protected override void Execute(IServer server)
        {
            throw new NotSupportedException();
        }
    }
}
