/*
 * Report row for one SMS provider, built from a transport list item. A row whose transport has no
 * provider type stands for SMS notifications being disabled.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    [ClassVersion("1.0")]
    class SmsProviderReport : BLReportBase
    {
        public SmsProviderReport()
        {
        }

        public SmsProviderReport(IServer server)
            : base(server)
        {
        }

        public SmsProviderReport(TSmsProviderListItem transport, IServer server)
            : base(transport, server)
        {
            // A missing type marks the disabled row, which gets a fixed name and empty statistics
            // instead of a dictionary lookup.
            NotificationDisabled = transport.type == null;
            Name = NotificationDisabled
                ? "SMS notifications disabled"
                : TLConverter.GetDictionaryValueByKey("DYID_SMS_PROVIDER_TYPE", transport.type, server);
            Faces = transport.faces;
            // For example, 120 sent and 3 failed gives "120 total | 3 failed".
            Statistics = NotificationDisabled
                ? string.Empty
                : $"{transport.sendingStatsTotal} total | {transport.sendingStatsFailed} failed";
        }

        /// <summary>
        /// Not shown as a column; EditSmsProviderAction uses it to disable editing and to filter
        /// providers.
        /// </summary>
        public bool NotificationDisabled { get; }

        [CommonCategory]
        [DisplayText("Provider")]
        public string Name { get; }
        
        [CommonCategory]
        [DisplayText("Faces")]
        public IReadOnlyList<string> Faces { get; }
        
        [CommonCategory]
        [DisplayText("30 days stats")]
        public string Statistics { get; }

        public override string GetCaption()
        {
            return "SMS provider";
        }

        /// <summary>
        /// Column order for the report: provider, faces, then statistics.
        /// </summary>
        public override string[] GetOrderProperties()
        {
            return new[] {nameof(Name), nameof(Faces), nameof(Statistics)};
        }
    }
}
