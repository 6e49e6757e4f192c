namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// A report cell: the value shown, with details kept by subclasses for its description.
    /// </summary>
    internal class ReportValue<T>
    {
        public ReportValue(T value)
        {
            Value = value;
        }

        public T Value { get; }

        public override string ToString()
        {
            return Value?.ToString();
        }
    }
}
