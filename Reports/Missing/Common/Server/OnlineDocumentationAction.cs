/*
 * Opens the current server's address as a documentation page; it is enabled only while a server is
 * selected.
 */
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Common.Server
{
    /// <summary>
    /// Opens the documentation of the current server in the browser.
    /// </summary>
    public class OnlineDocumentationAction : ActionBase
    {
        public override string GetCaption() => "Online documentation";

        public override ActionState CheckActionState(ActionArgs args)
        {
            return args.Controller.CurrentServer != null ? ActionState.Normal : ActionState.Disabled;
        }

        protected override void Execute(ActionArgs args)
        {
            // Relies on a current server, which CheckActionState requires for the action to be
            // enabled.
            new WebDocPage(string.Empty).Open(new WebDocPageUrl(args.Controller.CurrentServer.Url));
        }
    }
}
