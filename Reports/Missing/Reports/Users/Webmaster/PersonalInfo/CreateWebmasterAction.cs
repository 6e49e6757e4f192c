/*
 * Passes the caption "Create webmaster" to PlaceholderAction and adds no behaviour of its own.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Webmaster.PersonalInfo
{
    public class CreateWebmasterAction : PlaceholderAction
    {
        public CreateWebmasterAction()
            : base("Create webmaster")
        {
        }
    }
}
