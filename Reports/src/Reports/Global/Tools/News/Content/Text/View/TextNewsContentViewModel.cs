/*
 * Editor view model for the plain-text news format: it gives each per-language editor one HTML
 * text editor and builds TextNewsContent from the filled ones.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Html.Parameters;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text.View
{
  class TextNewsContentViewModel : NewsContentViewModel<TextNewsLocalizedContentViewModel, LocalizedTextNewsContent>
  {
    public override string Caption => "Text";

    protected override TextNewsLocalizedContentViewModel CreateLocalizedContentViewModel()
    {
      // Bean.ServerUrl is read each time an editor is created, so Init must already have set Bean;
      // before that Bean is null.
      return new TextNewsLocalizedContentViewModel(new HtmlTextParametersViewModel(Bean.ServerUrl));
    }

    protected override NewsContentFormat GetNewsContentFormat()
    {
      return NewsContentFormat.Text;
    }

    public override INewsContent<LocalizedContent> GetContent()
    {
      var localizedContent = GetLocalizedContent();
      
      return new TextNewsContent(localizedContent);
    }
  }
}
