namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A server dictionary (DYID_*): the display values of a set of ids.
    /// </summary>
    public class TDictionary
    {
        public string name;

        public TDictionaryItem[] items;
    }

    public class TDictionaryItem
    {
        public TGuid id;

        public string value;
    }
}
