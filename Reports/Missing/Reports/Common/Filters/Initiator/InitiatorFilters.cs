using System;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Attributes;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters.Initiator
{
    /// <summary>
    /// The initiators a report is filtered by: their types (of those the property's InitiatorTypes
    /// offer; none: any) and a login.
    /// </summary>
    [Serializable]
    public class InitiatorFilters
    {
        public InitiatorType[] Types { get; set; } = new InitiatorType[0];

        public string Login { get; set; }
    }
}
