using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.Banner.View
{
    /// <summary>
    /// The Banner format's language tab; no file of this code shows its work.
    /// </summary>
    internal abstract class BannerNewsLocalizedContentViewModel : NewsLocalizedContentViewModel<LocalizedContent>
    {
        protected BannerNewsLocalizedContentViewModel()
            : base(true)
        {
        }
    }
}
