/*
 * Picks the WPF data template for a per-language news editor by the item's runtime type, with one
 * template property for each editor type. A new editor type needs both a property and a case here.
 */
using System.Windows;
using System.Windows.Controls;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Banner.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.IconText.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.OrientedBanner.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.ShortFull.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Text.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View
{
  public class NewsContentTemplateSelector : DataTemplateSelector
  {
    public DataTemplate BannerContentTemplate { get; set; }
    public DataTemplate IconTextContentTemplate { get; set; }
    public DataTemplate OrientedBannerContentTemplate { get; set; }
    public DataTemplate ShortFullContentTemplate { get; set; }
    public DataTemplate TextContentTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      // Cases are tested in order against the runtime type. Null or any other type falls to the
      // base selector, and a template property left unset yields null for its type.
      return item switch
      {
        BannerNewsLocalizedContentViewModel => BannerContentTemplate,
        IconTextNewsLocalizedContentViewModel => IconTextContentTemplate,
        OrientedBannerNewsLocalizedContentViewModel => OrientedBannerContentTemplate,
        ShortFullNewsLocalizedContentViewModel => ShortFullContentTemplate,
        TextNewsLocalizedContentViewModel => TextContentTemplate,
        _ => base.SelectTemplate(item, container)
      };
    }
  }
}
