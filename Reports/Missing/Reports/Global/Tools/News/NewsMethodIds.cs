using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News
{
    /// <summary>
    /// The server methods of the news, beside those of MethodIdCM.
    /// </summary>
    public static class NewsMethodIds
    {
        public static readonly MethodId GET_NEWS = new MethodId(nameof(GET_NEWS), "Get news");
        public static readonly MethodId SET_NEWS = new MethodId(nameof(SET_NEWS), "Set news");
    }
}
