using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player
{
    /// <summary>
    /// A row's value from a server dictionary: its key (Selected) and the dictionary's text for it.
    /// </summary>
    public class BLDictionaryValue
    {
        public BLDictionaryValue(string dictionaryName, TGuid key, IServer server)
        {
            Selected = TLConverterBase.GetBaseGUID(key);
            Value = TLConverter.GetDictionaryValueByKey(dictionaryName, key, server);
        }

        public BLBaseGUID Selected { get; }

        public string Value { get; }

        public override string ToString()
        {
            return Value;
        }
    }
}
