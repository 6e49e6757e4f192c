/*
 * Name and value pair for a provider setting; the name is fixed while the value can be edited.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    public class SmsProviderProperty
    {
        public SmsProviderProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; set; }
    }
}
