using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.OrientedBanner.View
{
    /// <summary>
    /// The OrientedBanner format's language tab; no file of this code shows its work.
    /// </summary>
    internal abstract class OrientedBannerNewsLocalizedContentViewModel : NewsLocalizedContentViewModel<LocalizedContent>
    {
        protected OrientedBannerNewsLocalizedContentViewModel()
            : base(true)
        {
        }
    }
}
