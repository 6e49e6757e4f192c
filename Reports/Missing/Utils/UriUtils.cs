using System;

namespace Com.Torsatra.ServiceManager.Utils
{
    public static class UriUtils
    {
        /// <summary>
        /// The address as it is when absolute, else relative to the server's.
        /// </summary>
        public static Uri SetServerUriToRelativeUri(this Uri serverUri, string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var absolute) ? absolute : new Uri(serverUri, url);
        }
    }
}
