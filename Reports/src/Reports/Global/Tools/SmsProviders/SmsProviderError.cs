/*
 * Immutable record of one failed SMS send: when it happened, the masked recipient phone and the
 * error text.
 */
using System;
using NodaTime;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    public class SmsProviderError
    {
        public SmsProviderError(
            DateTime date,
            string maskedPhone,
            string text)
        {
            Date = date;
            MaskedPhone = maskedPhone;
            Text = text;
        }

        public DateTime Date { get; }
        public string MaskedPhone { get; }
        public string Text { get; }
    }
}
