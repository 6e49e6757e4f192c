using System;

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// Base of the transport filters; a set query id continues that server-side query.
    /// </summary>
    public class TBaseFilter
    {
        public string queryId;
    }

    /// <summary>
    /// A transport filter of the objects of the given ids.
    /// </summary>
    public class TGuidListFilter : TBaseFilter
    {
        public TGuid[] ids;
    }

    /// <summary>
    /// A transport filter of the objects dated in the period; an open end does not bound it.
    /// </summary>
    public class TReportPeriodFilter : TBaseFilter
    {
        public DateTime? from;

        public DateTime? to;
    }
}
