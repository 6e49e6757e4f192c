/*
 * Supplies the display text for each column of a player notification list row. Configure attaches
 * a formatter to each property, and formatters that take two parameters also receive the whole row
 * as context. Schedule and status text both read the row's PlayerNotificationSchedule, and for
 * daily schedules the status text works out the next send time from the current UTC clock. Message
 * text is flattened from HTML and cut short for the cell, while the HTML form is kept for the
 * description.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Com.Torsatra.ServiceManager.Reports.Base.Property;
using Com.Torsatra.ServiceManager.Reports.Base.Property.Formatters;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.CaptionData;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.CaptionData;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.Accessors;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.BLConverters;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI.HTMLEditor;
using Com.Torsatra.ServiceManager.Utils;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class PlayerNotificationListItemReportPropertiesDescriptor : ReportObjectPropertiesDescriptor<BLPlayerNotificationListItem>
   {
      /// <summary>
      /// Each WithProperty chain registers the formatters for one property; the two-parameter
      /// formatters use the row to read fields other than the value being formatted.
      /// </summary>
      public override void Configure()
      {
         // The cell shows the plain excerpt from FormatMessage, while the description keeps the
         // HTML after only HTMLTools.RemoveHtmlEditorModeFromText.
         this.WithProperty(playerNotificationListItem => playerNotificationListItem.Message)
             .HasValueFormatter(FormatMessage)
             .HasValueDescriptionFormatter(FormatMessageDescription)
             .AsValueDescriptionHtml();
         // Shown as a memo; the Daily text from FormatSchedule spans two lines because of
         // AppendLine.
         this.WithProperty(playerNotificationListItem => playerNotificationListItem.Schedule)
             .HasValueFormatter(FormatSchedule)
             .AsMemo();
         this.WithProperty(playerNotificationListItem => playerNotificationListItem.Status)
             .HasValueFormatter(FormatStatus);
         this.WithProperty(playerNotificationListItem => playerNotificationListItem.Filter)
             .HasValueFormatter(FormatFilter);
         this.WithProperty(playerNotificationListItem => playerNotificationListItem.Link)
             .HasValueFormatter(FormatLink);
         this.WithProperty(playerNotificationListItem => playerNotificationListItem.NotificationTypes)
            .HasValueFormatter<PlayerNotificationTypeListFormatter>();
      }

      /// <summary>
      /// Builds schedule text from the schedule type. An Immediately schedule reads StartDate from
      /// the row rather than from the schedule, because the parameterless schedule constructor
      /// leaves its dates at their defaults.
      /// </summary>
      private static string FormatSchedule(PlayerNotificationSchedule schedule, BLPlayerNotificationListItem context)
      {
         var formatProvider = new TournamentDateFormatProvider();
         if (schedule.Type == PlayerNotificationScheduleType.Immediately)
         {
            return string.Format(formatProvider, "Once on {0}", GetLocalDateTime(context.StartDate));
         }

         if (schedule.Type == PlayerNotificationScheduleType.OnSpecificDate)
         {
            return string.Format(formatProvider, "Once on {0}", GetLocalDateTime(schedule.StartDate));
         }

         if (schedule.Type == PlayerNotificationScheduleType.Daily)
         {
            var today = TimeZoneManager.GetUtcToday();
            // Each TimeSpan is added to today's UTC date so it becomes a DateTime that can go
            // through GetLocalDateTime, and only the HH:mm part is kept. For times 09:00 and
            // 18:30, both converted values are joined by StringUtils.GetCommaSeparatedString after
            // "Daily at ".
            var times = schedule.Times.Select(time => today + time).Select(GetLocalDateTime).Select(dateTime => dateTime.ToString("HH:mm")).ToList();
            var stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("Daily at ");
            stringBuilder.AppendLine(StringUtils.GetCommaSeparatedString(times));
            stringBuilder.Append("From ");
            // The start and end days are printed as dd MMM yyyy on the second line, after the line
            // break added by AppendLine.
            stringBuilder.Append(GetLocalDateTime(schedule.StartDate).ToString("dd MMM yyyy"));
            stringBuilder.Append(" to ");
            stringBuilder.Append(GetLocalDateTime(schedule.EndDate).ToString("dd MMM yyyy"));
            return stringBuilder.ToString();
         }

         // Any other schedule type yields null.
         return null;
      }

      /// <summary>
      /// Only Scheduled notifications get a next send time, and only when one is found. Every other
      /// case falls through to the switch, including a Scheduled Immediately schedule or a Daily
      /// schedule with no slot left. The switch has no Scheduled case, so those return null.
      /// </summary>
      private static string FormatStatus(MessageStatus status, BLPlayerNotificationListItem context)
      {
         var formatProvider = new TournamentDateFormatProvider();
         var schedule = context.Schedule;

         if (status == MessageStatus.Scheduled)
         {
            if (schedule.Type == PlayerNotificationScheduleType.OnSpecificDate)
            {
               return string.Format(formatProvider, "Scheduled on {0}", GetLocalDateTime(schedule.StartDate));
            }

            if (schedule.Type == PlayerNotificationScheduleType.Daily)
            {
               // The times are copied and sorted so that the first slot found on a day is the
               // earliest one.
               var times = schedule.Times.ToList();
               times.Sort();
               var utcNow = TimeZoneManager.GetUtcNow();
               // The search starts at the later of the current UTC time and the schedule start, so
               // slots already past are skipped.
               var start = utcNow > schedule.StartDate ? utcNow : schedule.StartDate;
               // Walks day by day from midnight of the start day while that midnight is before
               // EndDate, and returns the first date plus time that is not earlier than start.
               // Example: start is 10:00 on day 2 and the times 18:00 and 08:00 are sorted to
               // 08:00, 18:00. The 08:00 slot on day 2 is skipped and 18:00 on day 2 is returned.
               for (var date = start.Date; date < schedule.EndDate; date = date.AddDays(1))
               {
                  foreach (var time in times)
                  {
                     var dateTime = date + time;
                     if (dateTime >= start)
                     {
                        return string.Format(formatProvider, "Scheduled on {0}", GetLocalDateTime(dateTime));
                     }
                  }
               }
            }
         }

         switch (status)
         {
            case MessageStatus.Active:
               return "Active";
            case MessageStatus.Canceled:
               // Canceled text names context.Finisher and gives the finish time.
               return string.Format(formatProvider, "Canceled by {0} at {1}", context.Finisher.Name, GetLocalDateTime(context.FinishedDate));
            case MessageStatus.Finished:
               return string.Format(formatProvider, "Finished on {0}", GetLocalDateTime(context.FinishedDate));
            default:
               return null;
         }
      }

      /// <summary>
      /// Produces the short cell text: editor mode is removed, breaks become spaces, tags are
      /// stripped and the result is cut to at most 30 characters.
      /// </summary>
      private static string FormatMessage(string message)
      {
         message = HTMLTools.RemoveHtmlEditorModeFromText(message);
         // Replacing <br> before stripping tags keeps the words on either side of a break apart.
         // Only this exact spelling is replaced; other break forms are removed by the regex
         // without a space.
         message = message.Replace("<br>", " ");
         // Removes every opening or closing tag, from < to the next >, so "<p>Hello world</p>"
         // becomes "Hello world".
         message = Regex.Replace(message, "</?[^>]*>", string.Empty);
         // Math.Min keeps Substring in range for messages shorter than 30 characters.
         var maxLength = Math.Min(message.Length, 30);
         return message.Substring(0, maxLength);
      }

      /// <summary>
      /// The description keeps its HTML, which Configure renders through AsValueDescriptionHtml.
      /// </summary>
      private static string FormatMessageDescription(string message)
      {
         return HTMLTools.RemoveHtmlEditorModeFromText(message);
      }

      /// <summary>
      /// A filter with a rule name is shown by that name alone; otherwise the selected players are
      /// listed by name.
      /// </summary>
      private static string FormatFilter(PlayerNotificationFilter filter)
      {
         if (!string.IsNullOrEmpty(filter.RuleName))
         {
            return filter.RuleName;
         }

         var filterUsers = filter.Players
             .Select(player => player.Name)
             .ToArray();
         // Up to 8 names are shown in full, and longer lists show the first 5 plus a count. For
         // example, 10 players give five names followed by " and 5 more".
         if (filterUsers.Length > 8)
         {
            return string.Join(", ", filterUsers, 0, 5) + $" and {filterUsers.Length - 5} more";
         }

         return string.Join(", ", filterUsers);
      }

      /// <summary>
      /// Web links show their URL. Tournament and tournament-setting links go through their caption
      /// formatters with the row's server, and other link types give null.
      /// </summary>
      private static string FormatLink(InternalLinkCaptionData internalLinkCaption, BLPlayerNotificationListItem context)
      {
         var internalLink = internalLinkCaption.InternalLink;
         switch (internalLink.LinkType)
         {
            case InternalLinkType.Web:
               // If a Web-typed link is not a UrlInternalLink, as gives null and so does the
               // result.
               var urlInternalLink = internalLink as UrlInternalLink;
               return urlInternalLink?.Url;
            case InternalLinkType.TournamentSetting:
               return TournamentSettingsCaptionDataFormatter.Format(internalLinkCaption.TournamentSettingsCaptionData, context.Server);
            case InternalLinkType.Tournament:
               return TournamentCaptionDataFormatter.Format(internalLinkCaption.TournamentCaption, context.Server);
            default:
               return null;
         }
      }
   }
}
