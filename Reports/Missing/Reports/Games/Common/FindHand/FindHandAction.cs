/*
 * Declares the find-hand action, a placeholder that carries only its caption.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.Common.FindHand
{
    public class FindHandAction : PlaceholderAction
    {
        public FindHandAction()
            : base("Find hand")
        {
        }
    }
}
