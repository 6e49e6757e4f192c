namespace Com.Torsatra.ServiceManager.Config.Settings
{
    /// <summary>
    /// Client settings, read from the appSettings of the program's config file.
    /// </summary>
    public class ClientSettingsConfig
    {
        private ClientSettingsConfig()
        {
            bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["IsTestMode"], out var isTestMode);
            IsTestMode = isTestMode;
        }

        public static ClientSettingsConfig Instance { get; } = new ClientSettingsConfig();

        public bool IsTestMode { get; set; }
    }
}
