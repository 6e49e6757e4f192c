/*
 * Maps each AvatarType value to the server-side id that the session constants hold for it. The
 * mapping goes to the generic GUID enum converter, which then turns transport ids into AvatarType
 * values.
 */
namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics
{
    using System.Collections.Generic;
    using BizLogic;
    using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

    public class AvatarTypeEnumConverter : GuidEnumConverter<AvatarType>
    {
        public AvatarTypeEnumConverter(AvatarTypeIds ids) : base(CreateEnumTypes(ids))
        {
        }

        /// <summary>
        /// Builds one entry per AvatarType value (Custom, Standard, System), each taken from the
        /// matching field of the given ids.
        /// </summary>
        private static IReadOnlyDictionary<AvatarType, BLBaseGUID> CreateEnumTypes(AvatarTypeIds ids)
        {
            return new Dictionary<AvatarType, BLBaseGUID>
            {
                { AvatarType.Custom, ids.Custom },
                { AvatarType.Standard, ids.Standard },
                { AvatarType.System, ids.System }
            };
        }
    }
}
