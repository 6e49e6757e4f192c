using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Ajustments;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RevenueAjustments
{
    /// <summary>
    /// Opens the adjustment of the selected user's unpaid revenue once the server has given it; a user
    /// the server gives none for has nothing to adjust.
    /// </summary>
    class RevenueAdjustmentAction : SingleSelectionAction
    {
        public override string GetCaption() => "Adjust unpaid revenue";

        protected override string Permission => "Adjust unpaid revenue (Player Explorer)";

        protected override async void Execute(BLBase selectedObject)
        {
            try
            {
                var service = new BaseRevenueAdjustmentService(selectedObject.Server, selectedObject.Guid);

                await service.Load();
                if (service.NetRevenue == null)
                {
                    MessageHelper.ShowErrorMessage("The player has no unpaid revenue to adjust.");
                }
                else
                {
                    Show(service);
                }
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }

        // Apart from Execute, which then runs where the WPF window cannot be loaded (a test under Mono).
        private static void Show(BaseRevenueAdjustmentService service)
        {
            new AdjustmentWindow(new RevenueAdjustmentViewModel(service)).Show();
        }
    }
}
