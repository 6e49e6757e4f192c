using System;

namespace Com.Torsatra.ServiceManager.BizLogic.LinkedRanges
{
    /// <summary>
    /// A range of a chain of ranges, each ending where the next begins: From and To are both
    /// included, and a null To runs to infinity.
    /// </summary>
    public class LinkedRange : IEquatable<LinkedRange>
    {
        public LinkedRange(decimal from, decimal? to = null)
        {
            From = from;
            To = to;
        }

        public decimal From { get; }

        public decimal? To { get; }

        public LinkedRange CreateToRange(decimal? to)
        {
            return new LinkedRange(From, to);
        }

        public bool Equals(LinkedRange other)
        {
            return other != null && other.From == From && other.To == To;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LinkedRange);
        }

        public override int GetHashCode()
        {
            return From.GetHashCode();
        }
    }
}
