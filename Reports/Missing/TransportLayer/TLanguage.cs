/*
 * Transport shapes: a language by its code, a string given in one language, and an amount tied to
 * one wallet.
 */
namespace Com.Torsatra.ServiceManager.TransportLayer
{
    public class TLanguage
    {
        public string code;
    }

    public class TLocalizedString
    {
        public TLanguage language;

        public string value;
    }

    /// <summary>
    /// An amount in one wallet.
    /// </summary>
    public class TMoney
    {
        public decimal amount;

        public TGuid wallet;
    }
}
