/*
 * Editor view model for the short-plus-full news format: it gives each per-language editor two
 * HTML text editors and builds ShortFullNewsContent from the filled languages.
 */
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Html.Parameters;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.View
{
  class ShortFullNewsContentViewModel : NewsContentViewModel<ShortFullNewsLocalizedContentViewModel, LocalizedShortFullNewsContent>
  {
    public override string Caption => "Short+Full";

    protected override ShortFullNewsLocalizedContentViewModel CreateLocalizedContentViewModel()
    {
      // Bean is assigned in NewsContentViewModel.Init and is null before that, so this needs Init
      // to have started. Both editors get the same server URL but are separate instances.
      var serverUrl = Bean.ServerUrl;

      return new ShortFullNewsLocalizedContentViewModel(new HtmlTextParametersViewModel(serverUrl),
        new HtmlTextParametersViewModel(serverUrl));
    }

    protected override NewsContentFormat GetNewsContentFormat()
    {
      return NewsContentFormat.ShortFullText;
    }

    public override INewsContent<LocalizedContent> GetContent()
    {
      var localizedContent = GetLocalizedContent();
      
      return new ShortFullNewsContent(localizedContent);
    }
  }
}
