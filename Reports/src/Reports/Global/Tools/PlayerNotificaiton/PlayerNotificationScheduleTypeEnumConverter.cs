/*
 * Pairs each of the three schedule type values with the matching GUID read from a
 * BLPlayerNotificationScheduleType instance. It then hands that map to the GuidEnumConverter base,
 * which converts between the enum values and those GUIDs.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class PlayerNotificationScheduleTypeEnumConverter : GuidEnumConverter<PlayerNotificationScheduleType>
   {
      public PlayerNotificationScheduleTypeEnumConverter(BLPlayerNotificationScheduleType playerNotificationScheduleTypeIds) : base(new Dictionary<PlayerNotificationScheduleType, BLBaseGUID>
      {
         [PlayerNotificationScheduleType.Daily] = playerNotificationScheduleTypeIds.Daily,
         [PlayerNotificationScheduleType.Immediately] = playerNotificationScheduleTypeIds.Immediately,
         [PlayerNotificationScheduleType.OnSpecificDate] = playerNotificationScheduleTypeIds.OnSpecificDate
      })
      {

      }
   }
}
