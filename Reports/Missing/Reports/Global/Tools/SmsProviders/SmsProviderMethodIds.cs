using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.SmsProviders
{
    /// <summary>
    /// The server methods of the SMS providers, beside those of MethodIdCM.
    /// </summary>
    public static class SmsProviderMethodIds
    {
        public static readonly MethodId GET_SMS_PROVIDERS = new MethodId(nameof(GET_SMS_PROVIDERS), "Get SMS providers");
        public static readonly MethodId GET_SMS_PROVIDER = new MethodId(nameof(GET_SMS_PROVIDER), "Get SMS provider");
        public static readonly MethodId SET_SMS_PROVIDER = new MethodId(nameof(SET_SMS_PROVIDER), "Set SMS provider");
    }
}
