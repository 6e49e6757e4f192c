/*
 * Multi-language text editor whose tabs each wrap a new HTML editor view model, created with a
 * null argument.
 */
using Com.Torsatra.ServiceManager.UIComponents.WPF.Html;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View
{
    internal class MultiLanguageHtmlTextViewModel : BaseMultiLanguageTextViewModel<LocalizedHtmlTextViewModel>
    {
        protected override LocalizedHtmlTextViewModel CreateLocalizedContentViewModel()
            => new LocalizedHtmlTextViewModel(new HtmlTextViewModel(null));
    }
}
