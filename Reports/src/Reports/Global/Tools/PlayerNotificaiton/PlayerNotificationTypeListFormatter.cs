/*
 * Turns a list of notification types into one summary string. MainLobby and Tables are grouped as
 * In-app, the three push platforms as Push, and SMS stands on its own. Example: MainLobby, PushIos
 * and SmsMessage give "In-app (lobby), Push (iOS), SMS".
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.Reports.Base;
using Com.Torsatra.ServiceManager.Reports.Base.Property.Formatters;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class PlayerNotificationTypeListFormatter : StringValuePropertyFormatter<IReadOnlyList<PlayerNotificationType>>
   {
      /// <summary>
      /// The report context is not used, so this overload only forwards to the one-argument Format.
      /// </summary>
      public override string Format(IReadOnlyList<PlayerNotificationType> notificationTypes, BLReportBase context)
      {
         return Format(notificationTypes);
      }

      public string Format(IReadOnlyList<PlayerNotificationType> notificationTypes)
      {
         var result = new List<string>();

         var inAppDictionary = new Dictionary<PlayerNotificationType, string>
         {
            [PlayerNotificationType.MainLobby] = "lobby",
            [PlayerNotificationType.Tables] = "tables"
         };
         // Each group walks its own dictionary and keeps the entries found in the input. Duplicate
         // input values therefore appear once, and the input order has no effect.
         var inAppTypes = inAppDictionary
             .Where(item => notificationTypes.Contains(item.Key))
             .Select(item => item.Value)
             .ToList();
         if (inAppTypes.Any())
         {
            result.Add("In-app (" + string.Join(", ", inAppTypes) + ")");
         }

         var pushDictionary = new Dictionary<PlayerNotificationType, string>
         {
            [PlayerNotificationType.PushAndroid] = "Android",
            [PlayerNotificationType.PushIos] = "iOS",
            [PlayerNotificationType.PushWeb] = "Web"
         };
         var pushTypes = pushDictionary
             .Where(item => notificationTypes.Contains(item.Key))
             .Select(item => item.Value)
             .ToList();
         if (pushTypes.Any())
         {
            result.Add("Push (" + string.Join(", ", pushTypes) + ")");
         }

         if (notificationTypes.Contains(PlayerNotificationType.SmsMessage))
         {
            result.Add("SMS");
         }
         // Groups with no matching type are left out, so an empty list yields an empty string.
         return string.Join(", ", result);
      }
   }
}
