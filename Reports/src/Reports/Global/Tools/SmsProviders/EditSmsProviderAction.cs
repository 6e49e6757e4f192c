/*
 * Report action that opens the SMS provider settings window for the selected row. It is available
 * only for rows whose provider has notifications enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    public class EditSmsProviderAction : SingleSelectionAction
    {
        protected override string Permission
        {
            get { return "Edit SMS provider settings"; }
        }

        public override string GetCaption()
        {
            return "Edit SMS provider settings";
        }

        protected override bool CheckState(BLBase selectedObject)
        {
            var provider = (SmsProviderReport) selectedObject;
            return !provider.NotificationDisabled;
        }
        
        protected override void Execute(BLBase selectedObject, IController controller)
        {
            // The window receives every enabled provider currently shown in the report view, not
            // only the selected one, together with the selected provider's name and guid.
            var selectedProviders = controller.CurrentReportContext.GetObjectsFromView()
                .Cast<SmsProviderReport>()
                .Where(provider => !provider.NotificationDisabled)
                .ToList();
          
            var provider = (SmsProviderReport) selectedObject;
            // The repository is bound to the server that the selected row came from.
            var repository = new SmsProviderRepository(provider.Server);
            var viewModel = new SmsProviderViewModel(selectedProviders, provider.Name, provider.Guid, repository);
            // The report reloads only after a successful save; a failed save leaves the view as it
            // was.
            viewModel.Saved += success =>
            {
                if (success)
                {
                    controller.CurrentReportContext.Reload();
                }
            };
            var view = new SmsProviderWindow(viewModel);
            view.Show();
        }
    }
}
