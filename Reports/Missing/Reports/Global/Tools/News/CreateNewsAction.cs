using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News.View;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News
{
    /// <summary>
    /// Opens an empty news editor for the server chosen in the server tree.
    /// </summary>
    public class CreateNewsAction : ServerTreeAction
    {
        protected override string Permission => "Create news (Server Explorer)";

        public override string GetCaption() => "Create news";

        protected override void Execute(IServer server)
        {
            new NewsWindow(NewsViewModel.CreateNews(server)).Show();
        }
    }
}
