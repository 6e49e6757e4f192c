namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.WalletTabs
{
    /// <summary>
    /// Спецификация, определяющая, что значение должно быть положительным.
    /// </summary>
    public class PositiveValueSpecification : IValueSpecification
    {
        /// <summary>
        /// Zero is rejected as well as negative values.
        /// </summary>
        public bool IsValid(decimal value)
        {
            return value > 0;
        }

        public string ErrorText => "Value must be positive";
    }
}
