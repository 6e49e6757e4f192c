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
}
