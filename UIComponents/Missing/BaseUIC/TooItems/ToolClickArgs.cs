/*
 * Carries the clicked action tool item and whether the click came from the tree; both are fixed at
 * construction.
 */
namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    public class ToolClickArgs
    {
        public ToolClickArgs(ActionToolItemViewModel item, bool callFromTree)
        {
            Item = item;
            CallFromTree = callFromTree;
        }

        public ActionToolItemViewModel Item { get; }

        public bool CallFromTree { get; }
    }
}
