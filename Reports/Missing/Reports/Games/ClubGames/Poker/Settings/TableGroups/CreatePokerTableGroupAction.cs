using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Poker.Settings.TableGroups
{
    /// <summary>
    /// Opens the editor of a new poker table group for the server chosen in the server tree.
    /// </summary>
    public class CreatePokerTableGroupAction : ServerTreeAction
    {
        protected override string Permission => "Create poker table group (Server Explorer)";

        public override string GetCaption() => "Create poker table group";

        protected override void Execute(IServer server)
        {
            new PokerTableGroupWindow(new PokerTableGroupViewModel(server)).Show();
        }
    }

    /// <summary>
    /// Opens the selected table group in its window: editable for an operator who may edit table
    /// groups, else read-only; a save reloads the report.
    /// </summary>
    public class OpenPokerTableGroupAction : SingleSelectionAction
    {
        public const string EDIT_PERMISSION = "Edit poker table group";

        protected override string Permission => "Poker table groups (Server Explorer)";

        public override string GetCaption() => "Open table group";

        internal static PokerTableGroupViewModel CreateViewModel(BLPokerTableGroup group, IController controller)
        {
            var viewModel = new PokerTableGroupViewModel(group.Server, group.CreateSetting(), PermissionsUtils.Check(EDIT_PERMISSION, group.Server));

            viewModel.Saved += isSaved =>
            {
                if (isSaved)
                {
                    controller.CurrentReportContext?.ReloadReport();
                }
            };
            return viewModel;
        }

        protected override void Execute(BLBase selectedObject, IController controller)
        {
            new PokerTableGroupWindow(CreateViewModel((BLPokerTableGroup)selectedObject, controller)).Show();
        }
    }
}
