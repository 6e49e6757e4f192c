using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.TemplatesList
{
    /// <summary>
    /// Leads from a setting to the message templates of its server; the templates list is not
    /// part of this code, so it only holds the server.
    /// </summary>
    internal class MessageTemplateNavigationService
    {
        public MessageTemplateNavigationService(IServer server)
        {
            Server = server;
        }

        public IServer Server { get; }
    }
}
