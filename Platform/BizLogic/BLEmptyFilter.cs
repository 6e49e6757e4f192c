/*
 * A filter with no state of its own: every constructor just forwards to BLBaseFilter.
 */
using System;
using System.Runtime.Serialization;

namespace Com.Torsatra.ServiceManager.BizLogic
{
    /// <summary>
    /// Filter of reports that are loaded without parameters.
    /// </summary>
    [Serializable]
    public class BLEmptyFilter : BLBaseFilter
    {
        public BLEmptyFilter()
        {
        }

        public BLEmptyFilter(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// Lets a serializer restore the filter through the base's serialized state.
        /// </summary>
        protected BLEmptyFilter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
