/*
 * Builds the table that lets GuidEnumConverter turn the server's status guids into
 * AvatarsPackStatus values. The guids come from server constants instead of being fixed in code.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;

public class AvatarsPackStatusEnumConverter : GuidEnumConverter<AvatarsPackStatus> {
  public AvatarsPackStatusEnumConverter(AvatarsPackStatusIds ids) :
      base(CreateEnumTypes(ids)) { }

  /// <summary>
  /// The table maps exactly four statuses to their guids.
  /// </summary>
  public static IReadOnlyDictionary<AvatarsPackStatus, BLBaseGUID> CreateEnumTypes(AvatarsPackStatusIds ids) {
    return new Dictionary<AvatarsPackStatus, BLBaseGUID> {
        [AvatarsPackStatus.Archived] = ids.Archived, [AvatarsPackStatus.Published] = ids.Published, [AvatarsPackStatus.Unpublished] = ids.Unpublished,
        [AvatarsPackStatus.Deleted] = ids.Deleted,
    };
  }
}
