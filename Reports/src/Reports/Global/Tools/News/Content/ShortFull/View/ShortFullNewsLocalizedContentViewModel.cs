/*
 * Per-language editor for short-plus-full news, with one HTML editor for the short text and one
 * for the full text. Only the short-text editor's TextChanged feeds OnTextChanged, so the filled
 * state and its validation follow the short text alone, and an empty full text is accepted.
 * Parameter tags passed to Init are offered in both editors, and content moves in and out through
 * the editors' TextWithHtmlEditorMode values.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Html;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Html.Parameters;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.View
{
  class ShortFullNewsLocalizedContentViewModel : BaseTextNewsLocalizedContentViewModel<LocalizedShortFullNewsContent>
  {
    public ShortFullNewsLocalizedContentViewModel(HtmlTextParametersViewModel shortTextViewModel,
      HtmlTextParametersViewModel fullTextViewModel)
    {
      ShortTextViewModel = shortTextViewModel;
      ShortTextViewModel.TextChanged += OnTextChanged;
      FullTextViewModel = fullTextViewModel;
    }

    public HtmlTextParametersViewModel ShortTextViewModel { get; }
    public HtmlTextParametersViewModel FullTextViewModel { get; }
    
    string ShortText
    {
      get => ShortTextViewModel.TextWithHtmlEditorMode;
      set => ShortTextViewModel.TextWithHtmlEditorMode = value;
    }
    
    string FullText
    {
      get => FullTextViewModel.TextWithHtmlEditorMode;
      set => FullTextViewModel.TextWithHtmlEditorMode = value;
    }
    
    protected override void Init(IReadOnlyList<string> parameters)
    {
      foreach (var parameter in parameters)
      {
        ShortTextViewModel.Parameters.Add(parameter);
        FullTextViewModel.Parameters.Add(parameter);
      }
    }

    public override void SetLocalizedContent(LocalizedShortFullNewsContent localizedNewsContent)
    {
      ShortText = localizedNewsContent.ShortText;
      FullText = localizedNewsContent.FullText;
    }

    /// <summary>
    /// The result carries only the language and the two texts; no links are set here.
    /// </summary>
    public override LocalizedShortFullNewsContent GetLocalizedContent()
    {
      return new LocalizedShortFullNewsContent(LanguageCode, ShortText)
      {
        FullText = FullText
      };
    }

    protected override IEnumerable<ValidationError> GetSummaryValidationErrors()
    {
      // The single summary error is labelled with the short text, the field that decides IsFilled.
      yield return GetSummaryValidationError("Short Text");
    }
  }
}
