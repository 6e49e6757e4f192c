/*
 * Base for per-language editors whose content is text. It maps the bean's news text parameters to
 * their tags for the subclass Init, treats content as filled when the text is not blank, and adds
 * that check to validation. Internal link data and link types are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View
{
  abstract class BaseTextNewsLocalizedContentViewModel<V> : NewsLocalizedContentViewModel<V>
  {
    protected abstract void Init(IReadOnlyList<string> parameters);

    #region NewsLocalizedContentViewModel
    
    protected BaseTextNewsLocalizedContentViewModel()
      : base(true)
    {
    }

    protected void OnTextChanged(string text)
    {
      IsFilled = !string.IsNullOrWhiteSpace(text);
      ValidateFilledText();
    }
    
    public override void Init(NewsBean bean, IReadOnlyCollection<InternalLinkType> linkTypes)
    {
      var parameters = bean.NewsTextParameters.Select(parameter => parameter.Tag).ToList();
      Init(parameters);
    }
    
    public override void SetData(InternalLinksData internalLinksData)
    {
    }
    
    bool ValidateFilledText()
    {
      if (!CanValidate)
        return true;
      
      ShowErrorsInTab = !IsFilled;
      return IsFilled;
    }

    public override bool Validate()
    {
      // Because && short-circuits, ValidateFilledText and its ShowErrorsInTab update run only when
      // base validation passes.
      return base.Validate() && ValidateFilledText();
    }
    
    #endregion
  }
}
