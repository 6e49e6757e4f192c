/*
 * Multi-language text editor whose tabs are plain LocalizedTextViewModel instances, one per
 * language.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.Text.View
{
    internal class MultiLanguageTextViewModel : BaseMultiLanguageTextViewModel<LocalizedTextViewModel>
    {
        protected override LocalizedTextViewModel CreateLocalizedContentViewModel()
            => new LocalizedTextViewModel();
    }
}
