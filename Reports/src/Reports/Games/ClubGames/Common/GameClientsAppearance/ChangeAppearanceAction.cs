/*
 * Single-selection action, guarded by a permission, that starts the appearance change for the face
 * of the selected report row.
 */
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance
{
    internal class ChangeAppearanceAction : SingleSelectionAction
    {
        public override string GetCaption()
        {
            return "Change appearance";
        }

        protected override string Permission => "Edit game client appearance (Poker games)";

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            // The selected row must be a BLGameClientAppearanceReport; any other type makes the
            // cast throw InvalidCastException.
            var appearanceReport = (BLGameClientAppearanceReport) selectedObject;
            
            // Hands the face, the row's server and the current report context to the change logic
            // and runs it.
            new ChangeAppearanceActionLogic(appearanceReport.Face, selectedObject.Server, 
                                            controller.CurrentReportContext).Call();
        }
    }
}
