/*
 * Wraps server calls for player notifications: cancel, load one, save, and read sending history.
 * Each call goes through SimplifiedServiceCall with a method id, the server held by
 * BaseRepository, an argument array and the type that reply objects are read as. Loaded replies
 * are turned from transport objects into models through the converters' CreateAsync, and a reply
 * that did not load becomes an empty result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.BLConverters;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class PlayerNotificationRepository : BaseRepository
   {
      public PlayerNotificationRepository(IServer server)
         : base(server)
      {
      }

      /// <summary>
      /// Fire-and-forget: nothing is awaited and no result reaches the caller.
      /// </summary>
      public void Cancel(BLBaseGUID id)
      {
         SimplifiedServiceCall.AsyncCall(MethodIdCM.CANCEL_PLAYER_NOTIFICATION, server, new object[] { id }, typeof(BLPlayerNotificationListItem));
      }

      public async Task<CallResult<PlayerNotification>> GetPlayerNotification(BLBaseGUID playerNotificationId)
      {
         // A null id means a new notification, so an empty model is returned without a server
         // call.
         if (playerNotificationId == null)
         {
            return new CallResult<PlayerNotification>(new PlayerNotification());
         }

         var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_NOTIFICATION, server, new object[] { playerNotificationId }, typeof(PlayerNotificationTransportConverter));
         // When the reply loaded, only its first object is converted; any further objects are
         // ignored.
         return !result.IsLoaded
            ? CallResult<PlayerNotification>.Empty 
            : new CallResult<PlayerNotification>(await result.Objects.Cast<PlayerNotificationTransportConverter>().First().CreateAsync());
      }

      public async Task<bool> SetPlayerNotification(PlayerNotification playerNotification)
      {
         // The model is converted to transport form with this server before sending. Success means
         // only that the reply loaded, and the returned objects are not read.
         var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.SET_PLAYER_NOTIFICATION, server, new object[] { PlayerNotificationTransportConverter.ConvertToTransport(playerNotification, server) }, typeof(BLPlayerNotificationListItem));
         return result.IsLoaded;
      }

      public async Task<ListCallResult<NotificationHistoryItem>> GetHistory(BLBaseGUID id)
      {
         var result = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.GET_PLAYER_NOTIFICATION_SENDING_HISTORY, server, new object[] { id }, typeof(NotificationHistoryItemTransportConverter));
         // The history items are converted before IsLoaded is checked. A failed load returns an
         // empty list, whatever was converted.
         var tasks = result.Objects.Cast<NotificationHistoryItemTransportConverter>().Select(item => item.CreateAsync());
         // The conversions run concurrently, and WhenAll returns their values in the order of the
         // reply's objects.
         var values = await Task.WhenAll(tasks);
         return result.IsLoaded ? new ListCallResult<NotificationHistoryItem>(values) : ListCallResult<NotificationHistoryItem>.EmptyList;
      }
   }
}
