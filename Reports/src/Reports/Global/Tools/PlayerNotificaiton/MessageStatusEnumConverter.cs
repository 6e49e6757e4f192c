/*
 * Pairs each of the four MessageStatus values with the server GUID held in BLMessageStatuses and
 * passes this table to GuidEnumConverter. BLPlayerNotificationListItem uses the result to turn a
 * transport status GUID into a MessageStatus. A status with no entry here has no GUID to match.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  class MessageStatusEnumConverter : GuidEnumConverter<MessageStatus>
  {
    public MessageStatusEnumConverter(BLMessageStatuses messageStatusIds)
      :base(new Dictionary<MessageStatus, BLBaseGUID>
            {
              {MessageStatus.Active, messageStatusIds.Active},
              {MessageStatus.Canceled, messageStatusIds.Canceled},
              {MessageStatus.Finished, messageStatusIds.Finished},
              {MessageStatus.Scheduled, messageStatusIds.Scheduled}
            })
    {
    }
  }
}
