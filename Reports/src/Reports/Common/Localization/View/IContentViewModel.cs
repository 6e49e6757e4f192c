/*
 * Read-only access to localized content models plus a selection-changed command. Because T is
 * covariant (out), IContentViewModel of a derived model can be used as
 * IContentViewModel<LocalizedContentViewModel>.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View
{
    internal interface IContentViewModel<out T> where T : LocalizedContentViewModel
    {
        IReadOnlyList<T> LocalizedContentViewModels { get; }

        T DefaultLanguageLocalizedContentViewModel { get; }

        bool IsFilledAtLeastOneLanguage { get; }

        ICommand SelectionChangedCommand { get; }
    }
}
