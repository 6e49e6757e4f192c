/*
 * Per-language editor for plain-text news, backed by a single HTML editor whose TextChanged drives
 * the filled state through OnTextChanged. Content passes in and out as the editor's
 * TextWithHtmlEditorMode, and each parameter tag passed to Init is added to the editor's parameter
 * list.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Html.Parameters;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text.View
{
  class TextNewsLocalizedContentViewModel : BaseTextNewsLocalizedContentViewModel<LocalizedTextNewsContent>
  {
    public TextNewsLocalizedContentViewModel(HtmlTextParametersViewModel textViewModel)
    {
      TextViewModel = textViewModel;
      TextViewModel.TextChanged += OnTextChanged;
    }

    public HtmlTextParametersViewModel TextViewModel { get; }
    
    string Text
    {
      get => TextViewModel.TextWithHtmlEditorMode;
      set => TextViewModel.TextWithHtmlEditorMode = value;
    }

    #region BaseNewsLocalizedContentViewModel
    
    protected override void Init(IReadOnlyList<string> parameters)
    {
      foreach (var parameter in parameters)
      {
        TextViewModel.Parameters.Add(parameter);
      }
    }

    public override void SetLocalizedContent(LocalizedTextNewsContent localizedNewsContent)
    {
      Text = localizedNewsContent.Text;
    }
    
    public override LocalizedTextNewsContent GetLocalizedContent()
    {
      // The new content starts with an empty link list, since the editor holds no links and none
      // are set here.
      return new LocalizedTextNewsContent(LanguageCode, Text);
    }
    
    protected override IEnumerable<ValidationError> GetSummaryValidationErrors()
    {
      // One summary error, labelled Text, for the only field this editor has.
      yield return GetSummaryValidationError("Text");
    }
    
    #endregion
  }
}
