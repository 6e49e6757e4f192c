namespace Com.Torsatra.ServiceManager.Reports.Base.Property.Formatters
{
    /// <summary>
    /// Text of a column value, given its row.
    /// </summary>
    public abstract class StringValuePropertyFormatter<T>
    {
        public abstract string Format(T value, BLReportBase context);
    }
}
