/*
 * Declares the "Create contest setting" action, whose behaviour all comes from the
 * PlaceholderAction base it passes that caption to.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Contests.Settings
{
    public class CreateContestSettingAction : PlaceholderAction
    {
        public CreateContestSettingAction()
            : base("Create contest setting")
        {
        }
    }
}
