namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.TemplatesList
{
    /// <summary>
    /// The message templates list; the player group action window picks its template from the
    /// group data's EmailTemplates instead.
    /// </summary>
    class MessageTemplatesViewModel
    {
    }
}
