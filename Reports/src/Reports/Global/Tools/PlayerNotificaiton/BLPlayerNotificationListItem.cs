/*
 * Builds one read-only report row for a player notification from its server transport object. The
 * constructor converts the transport's fields into display properties: dates, creator name,
 * schedule, filter, status, types, message text, link and counters. The properties with display
 * attributes are grouped and captioned for the report. GetOrderProperties gives their display
 * order by name, so renaming any of them means changing that list too. StartDate, FinishedDate and
 * Finisher have no display attributes and are not in that list, and the parameterless constructor
 * leaves every property at its default.
 */
using Com.Torsatra.ServiceManager.BizLogic; 
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.Reports.Base;
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
	[ClassVersion("1.4")]
	internal class BLPlayerNotificationListItem : BLReportBase
	{
		protected BLPlayerNotificationListItem(TPlayerNotificationListItem transport, IServer server)
			:base(transport, server)
		{
			CreationDate = TLConverterBase.GetDateTime(transport.creationDate);
			Creator = transport.creator.name;
			Schedule = Transport.ScheduleTransportConverter.Create(transport.schedule, server);
			StartDate = TLConverterBase.GetDateTime(transport.startedDate);
			Filter = Transport.FilterTransportConverter.Create(transport.filter, server);
			// The status arrives as a GUID and is turned into a MessageStatus through the
			// four-entry table built by MessageStatusEnumConverter from Constants.MessageStatuses.
			Status = new MessageStatusEnumConverter(Constants.MessageStatuses).CreateEnum(TLConverterBase.GetBaseGUID(transport.status));
			Finisher = Com.Torsatra.ServiceManager.Reports.Common.TLConverter.GetInitiator(transport.finisher);
			FinishedDate = TLConverterBase.GetDateTime(transport.finishedDate);
      // A notification can carry several types, so they are kept as a list rather than a single
      // value.
      NotificationTypes = new PlayerNotificationTypeEnumConverter(Constants.PlayerNotificationType).CreateEnumList(transport.types);
      TPlayerNotificationText tMessage = transport.message;
      // When the transport has no message, both Message and Link stay null. When there is a
      // message without an internal link, only Link stays null.
      if (tMessage != null)
			{
        Message = tMessage.text;
        if (tMessage.internalLink != null)
          Link = new InternalLinkCaptionData(tMessage.internalLink, server);
			}
			// The three counters are copied exactly as the server reports them, with no further
			// calculation.
			Views = transport.numberOfViews;
			Clicks = transport.numberOfClicks;
			Sendings = transport.numberOfSendings;
		}

		protected BLPlayerNotificationListItem()
		{
		}
		
		[CommonCategory]
		[DisplayText("Creation date")]
		[DisplayFormatString("g")]
		public DateTime CreationDate { get; }

		[CommonCategory]
		[DisplayText("Creator")]
		public string Creator { get; }

		[CommonCategory]
		[DisplayText("Schedule")]
		public PlayerNotificationSchedule Schedule { get; }

		[CommonCategory]
		[DisplayText("Filter")]
		public PlayerNotificationFilter Filter { get; }

		[CommonCategory]
		[DisplayText("Type")]
		public IReadOnlyList<PlayerNotificationType> NotificationTypes { get; }

		[CommonCategory]
		[DisplayText("Status")]
		public MessageStatus Status { get; }

		[CommonCategory]
		[DisplayText("Message")]
		public string Message { get; }

		[CommonCategory]
		[DisplayText("Link to")]
		public InternalLinkCaptionData Link { get; }

		[CommonCategory]
    [DisplayText("Views")]
		public int Views { get; }

		[CommonCategory]
		[DisplayText("Clicks")]
		public int Clicks { get; }

		[CommonCategory]
    [DisplayText("Sendings")]
		public int Sendings { get; }

		public DateTime StartDate { get; }

		public DateTime FinishedDate { get; }

		public Com.Torsatra.ServiceManager.Reports.Common.BLInitiator Finisher { get; }

		public override string GetCaption()
		{
			return "Player Notification";
		}

		public override string[] GetOrderProperties()
		{
			// These strings must match the property names exactly, since the compiler does not
			// check them. Their order here is the order in which the properties are shown.
			return new string[]
			{
        "CreationDate",
        "Creator",
        "Schedule",
        "Filter",
        "NotificationTypes",
        "Status",
        "Message",
        "Link",
        "Views",
        "Clicks",
        "Sendings"
			};
		}
	}
}
