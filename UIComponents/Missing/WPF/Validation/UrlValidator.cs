using System;

namespace Com.Torsatra.ServiceManager.UIComponents.WPF.Validation
{
    /// <summary>
    /// Accepts a web address: an absolute http or https one, or one relative to the server.
    /// </summary>
    public class UrlValidator
    {
        public bool Validate(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
            }

            return Uri.IsWellFormedUriString(url, UriKind.Relative);
        }
    }
}
