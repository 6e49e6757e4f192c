using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.GUI;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Templates.TemplatesList
{
    /// <summary>
    /// The message templates to choose from and the chosen one; a template no longer in the list
    /// leaves nothing chosen.
    /// </summary>
    class MessageTemplatesViewModel
    {
        public MessageTemplatesViewModel(IEnumerable<GuidItemViewModel> templates, BLBaseGUID selectedTemplate)
        {
            Templates = templates.Where(template => template.IsVisible).ToList();
            SelectedTemplate = Templates.FirstOrDefault(template => Equals(template.Key, selectedTemplate));
        }

        public IReadOnlyList<GuidItemViewModel> Templates { get; }

        public GuidItemViewModel SelectedTemplate { get; set; }
    }
}
