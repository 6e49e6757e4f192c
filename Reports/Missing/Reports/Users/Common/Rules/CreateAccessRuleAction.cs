/*
 * Menu action titled "Create access rule"; its behaviour comes from PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules
{
    public class CreateAccessRuleAction : PlaceholderAction
    {
        public CreateAccessRuleAction()
            : base("Create access rule")
        {
        }
    }
}
