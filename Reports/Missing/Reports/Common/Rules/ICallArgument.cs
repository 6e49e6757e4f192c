namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Rules
{
    /// <summary>
    /// A value a rule condition compares a column with.
    /// </summary>
    internal interface ICallArgument
    {
        string ColumnName { get; }

        object Value { get; }
    }

    internal class CallArgument : ICallArgument
    {
        public CallArgument(string columnName, object value)
        {
            ColumnName = columnName;
            Value = value;
        }

        public string ColumnName { get; }

        public object Value { get; }
    }
}
