/*
 * Maps a link type to a server id and back, with the enum member's name serving as the property
 * name.
 */
using System;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.BLConverters
{
    /// <summary>
    /// A link type is the MessageInternalLinkTypes constant of the same name.
    /// </summary>
    public static class InternalLinkTypeConverter
    {
        public static BLBaseGUID ToId(this InternalLinkType type, BLMessageInternalLinkTypes linkTypes)
        {
            // For example, Tournament reads the Tournament property. A member with no such
            // property gives null, and a property of another type throws InvalidCastException.
            return (BLBaseGUID)typeof(BLMessageInternalLinkTypes).GetProperty(type.ToString())?.GetValue(linkTypes);
        }

        public static InternalLinkType? ToLinkType(this BLBaseGUID id, BLMessageInternalLinkTypes linkTypes)
        {
            // Casting to the nullable type makes FirstOrDefault return null when id is null or
            // matches no member, instead of returning the first member.
            return Enum.GetValues(typeof(InternalLinkType)).Cast<InternalLinkType?>().FirstOrDefault(type => id != null && id.Equals(type.Value.ToId(linkTypes)));
        }
    }
}
