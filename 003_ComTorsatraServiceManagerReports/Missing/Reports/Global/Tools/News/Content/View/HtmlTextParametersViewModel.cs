using System.Collections.ObjectModel;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.Html.Parameters
{
    /// <summary>
    /// An HTML text whose editor offers parameter tags to insert.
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
