using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News
{
    public class CreateNewsAction : PlaceholderAction
    {
        public CreateNewsAction()
            : base("Create news")
        {
        }
    }
}
