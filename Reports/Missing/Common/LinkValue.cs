using System;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    /// <summary>
    /// A cell value that links on to other rows; it shows and sorts as its value. A link that is
    /// not enabled only shows.
    /// </summary>
    public class LinkValue : ILinkValue, IComparable
    {
        public LinkValue(IComparable value, bool isEnabled)
        {
            Value = value;
            IsEnabled = isEnabled;
        }

        public IComparable Value { get; }

        public bool IsEnabled { get; }

        public int CompareTo(object obj)
        {
            var other = (obj as LinkValue)?.Value ?? obj;
            return Value == null ? (other == null ? 0 : -1) : Value.CompareTo(other);
        }

        public override string ToString()
        {
            return Value?.ToString();
        }
    }
}
