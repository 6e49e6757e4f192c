using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.News
{
    /// <summary>
    /// What a news editor needs of the session: the server's address for images, the parameter
    /// tags a text may hold and the languages.
    /// </summary>
    public class NewsBean
    {
        public NewsBean(string serverUrl, IReadOnlyList<NewsTextParameter> newsTextParameters, IReadOnlyList<Language> languages, LanguageCode defaultLanguageCode)
        {
            ServerUrl = serverUrl;
            NewsTextParameters = newsTextParameters;
            Languages = languages;
            DefaultLanguageCode = defaultLanguageCode;
        }

        public string ServerUrl { get; }

        public IReadOnlyList<NewsTextParameter> NewsTextParameters { get; }

        public IReadOnlyList<Language> Languages { get; }

        public LanguageCode DefaultLanguageCode { get; }
    }

    public class NewsTextParameter
    {
        public NewsTextParameter(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; }
    }
}
