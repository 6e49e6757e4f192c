using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.View;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.Content.IconText.View
{
    /// <summary>
    /// The IconText format's language tab; no file of this code shows its work.
    /// </summary>
    internal abstract class IconTextNewsLocalizedContentViewModel : NewsLocalizedContentViewModel<LocalizedContent>
    {
        protected IconTextNewsLocalizedContentViewModel()
            : base(true)
        {
        }
    }
}
