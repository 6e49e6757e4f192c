namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Rules
{
    /// <summary>
    /// A value a rule condition compares a column with.
    /// </summary>
    internal interface ICallArgument
    {
    }
}
