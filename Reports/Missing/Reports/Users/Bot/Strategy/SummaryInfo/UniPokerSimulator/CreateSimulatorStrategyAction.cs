/*
 * An action captioned "Create simulator strategy"; all of its behavior comes from
 * PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Bot.Strategy.SummaryInfo.UniPokerSimulator
{
    public class CreateSimulatorStrategyAction : PlaceholderAction
    {
        public CreateSimulatorStrategyAction()
            : base("Create simulator strategy")
        {
        }
    }
}
