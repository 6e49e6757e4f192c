/*
 * Pairs each of the six notification type values with the GUID read from a
 * BLPlayerNotificationType instance and passes the map to the GuidEnumConverter base.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class PlayerNotificationTypeEnumConverter : GuidEnumConverter<PlayerNotificationType>
   {
      /// <summary>
      /// The map is built in a static helper because it must exist for the base constructor call,
      /// where no instance members can be used.
      /// </summary>
      private static IReadOnlyDictionary<PlayerNotificationType, BLBaseGUID> CreateEnumTypes(BLPlayerNotificationType types)
      {
         return new Dictionary<PlayerNotificationType, BLBaseGUID>
         {
            [PlayerNotificationType.MainLobby] = types.MainLobby,
            [PlayerNotificationType.PushAndroid] = types.PushAndroid,
            [PlayerNotificationType.PushIos] = types.PushIos,
            [PlayerNotificationType.SmsMessage] = types.SmsMessage,
            [PlayerNotificationType.Tables] = types.Tables,
            [PlayerNotificationType.PushWeb] = types.PushWeb
         };
      }

      public PlayerNotificationTypeEnumConverter(BLPlayerNotificationType types) : base(CreateEnumTypes(types))
      {
      }
   }
}
