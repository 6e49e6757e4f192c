namespace Com.Torsatra.ServiceManager.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// Turns every line end ("\n", "\r" or "\r\n") into "\r\n", as the WinForms editors show it.
        /// </summary>
        public static string ReplaceEndsOfLines(string text)
        {
            return text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
        }
    }
}
