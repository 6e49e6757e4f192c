using System.Collections.ObjectModel;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.Html.Parameters
{
    /// <summary>
    /// An HTML text with the parameter tags that can be inserted into it.
    /// </summary>
    public class HtmlTextParametersViewModel : HtmlTextViewModel
    {
        public HtmlTextParametersViewModel(string serverUrl)
            : base(serverUrl)
        {
        }

        public ObservableCollection<string> Parameters { get; } = new ObservableCollection<string>();
    }
}
