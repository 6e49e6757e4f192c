/*
 * An action captioned "Create agent"; all of its behavior comes from PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Agent.PersonalInfo
{
    public class CreateAgentAction : PlaceholderAction
    {
        public CreateAgentAction()
            : base("Create agent")
        {
        }
    }
}
