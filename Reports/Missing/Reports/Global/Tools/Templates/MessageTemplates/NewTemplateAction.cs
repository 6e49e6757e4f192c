/*
 * An action captioned "New template"; all of its behavior comes from PlaceholderAction.
 */
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.MessageTemplates
{
    public class NewTemplateAction : PlaceholderAction
    {
        public NewTemplateAction()
            : base("New template")
        {
        }
    }
}
