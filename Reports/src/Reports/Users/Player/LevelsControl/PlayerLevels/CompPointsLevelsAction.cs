/*
 * Menu action with the caption and permission "Manage levels" that opens the comp-points level
 * editor for the selected report row. Execute is async void, so every failure is caught here and
 * passed to MessageHelper.ProcessError. That includes a selected object that is not a
 * BLCompPointsLevelsReport and fails the cast.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.LevelsControl.PlayerLevels
{
    internal class CompPointsLevelsAction : SingleSelectionAction
    {
        protected override string Permission => "Manage levels";

        public override string GetCaption()
        {
            return "Manage levels";
        }

        protected override async void Execute(BLBase selectedObject)
        {
            try
            {
                await new CompPointsLevelsActionLogic(((BLCompPointsLevelsReport)selectedObject).Guid, selectedObject.Server).Call();
            }
            catch (Exception exception)
            {
                MessageHelper.ProcessError(exception);
            }
        }
    }
}
