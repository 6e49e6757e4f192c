using System.Diagnostics;

namespace Com.Torsatra.ServiceManager.Helpers
{
    /// <summary>
    /// A page of the web documentation, opened in the browser relative to the server's docs URL.
    /// </summary>
    public class WebDocPage
    {
        public WebDocPage(string page)
        {
            Page = page;
        }

        public string Page { get; }

        public void Open(WebDocPageUrl url)
        {
            Process.Start(url.Value.TrimEnd('/') + "/" + Page.TrimStart('/'));
        }
    }

    public class WebDocPageUrl
    {
        public WebDocPageUrl(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
