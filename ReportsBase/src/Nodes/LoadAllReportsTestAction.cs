/*
 * Test-only tree action that loads every report of the current explorer and is enabled only for an
 * authorized server with the root node selected. Execution writes start and finish traces and
 * passes each exception returned by LoadAllReports to asynchronous error handling; the finish
 * trace is written whether or not exceptions were returned.
 */
using System;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;

namespace Com.Torsatra.ServiceManager.ReportsBase.Nodes
{
    class LoadAllReportsTestAction : ServerTreeAction
    {
        public override string GetCaption() => "Load all reports (Test mode)";

        protected override string Permission { get; } = "SM_APPLICATION_START";


        public override bool IsTestOnly() => true;

        public override ActionState CheckActionState(ActionArgs args)
        {
            if (!args.Controller.CurrentServer.IsAuthorized || !args.Controller.CurrentNode.TreeNode.IsRootNode)
            {
                return ActionState.Disabled;
            }

            return ActionState.Normal;
        }

        protected override void Execute(IController controller)
        {
            MessageHelper.LogGUITrace($"Load All Reports for {controller.ExplorerName} - started");

            // Throws InvalidCastException if the controller is not a BLControllerBase.
            var baseController = (BLControllerBase)controller;
            foreach (Exception e in baseController.LoadAllReports())
            {
                MessageHelper.ProcessErrorAsync(e);
            }

            MessageHelper.LogGUITrace($"Load All Reports for {controller.ExplorerName} - finished successfully");
        }

        protected override void Execute(IServer server)
        {
        }
    }
}
