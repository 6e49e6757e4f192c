/*
 * Passes the caption "Load pseudonyms" to PlaceholderAction and adds no behaviour of its own.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Pseudonyms
{
    public class LoadPseudonymsAction : PlaceholderAction
    {
        public LoadPseudonymsAction()
            : base("Load pseudonyms")
        {
        }
    }
}
