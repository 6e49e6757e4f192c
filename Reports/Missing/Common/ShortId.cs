namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// The short number of a player that operators quote instead of the login (feature SHORT_ID).
    /// </summary>
    public class ShortId
    {
        public ShortId(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public override bool Equals(object obj)
        {
            return obj is ShortId other && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
