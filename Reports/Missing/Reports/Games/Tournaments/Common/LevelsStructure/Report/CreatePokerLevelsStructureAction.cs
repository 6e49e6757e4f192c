/*
 * Passes only its caption, "Create poker levels structure", to PlaceholderAction, which supplies
 * everything else this action does.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.LevelsStructure.Report
{
    public class CreatePokerLevelsStructureAction : PlaceholderAction
    {
        public CreatePokerLevelsStructureAction()
            : base("Create poker levels structure")
        {
        }
    }
}
