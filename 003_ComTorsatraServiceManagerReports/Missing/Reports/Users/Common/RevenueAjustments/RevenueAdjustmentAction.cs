using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Ajustments;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.RevenueAjustments
{
    /// <summary>
    /// Opens the adjustment of the selected user's unpaid revenue once the server has given it.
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
                new AdjustmentWindow(new RevenueAdjustmentViewModel(service)).Show();
            }
            catch (Exception e)
            {
                MessageHelper.ProcessError(e);
            }
        }
    }
}
