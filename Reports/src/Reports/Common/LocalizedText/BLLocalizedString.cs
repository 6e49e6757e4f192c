/*
 * Business-side text for one language, converted from and to the TLocalizedString transport. The
 * language is fixed at construction, while the text stays writable.
 */
using System;

using Com.Torsatra.ServiceManager.BizLogic.Interfaces;
using Com.Torsatra.ServiceManager.TransportLayer;

using Com.Torsatra.ServiceManager.Reports.Common.Languages;
namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.LocalizedText
{
    public class BLLocalizedString : ITransportable<TLocalizedString>
    {
        public BLLocalizedString(LanguageCode languageCode)
        {
            LanguageCode = languageCode;
        }

        /// <summary>
        /// The transport's language becomes a LanguageCode through its Create call, and the
        /// transport's value becomes Text.
        /// </summary>
        public BLLocalizedString(TLocalizedString transport)
        {
            LanguageCode = transport.language.Create();
            Text = transport.value;
        }

        public LanguageCode LanguageCode { get; }

        public String Text { get; set; }

        public TLocalizedString CreateTransport()
            => new TLocalizedString 
            { 
                language = LanguageCode.ConvertToTransport(), 
                value = Text 
            };
    }
}
