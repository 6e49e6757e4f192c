/*
 * Read-only row describing one notification in the send history. The constructor formats every
 * value once from a NotificationHistoryItem. The start date is converted to local time, and the
 * audience comes from the rule name or a shortened player list. Messages and links are joined per
 * language with newlines, and the SendTo types are turned into display names through the session
 * dictionary. Link captions are formatted with the server's format provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI.HTMLEditor;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.CaptionData;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.Tournaments.Common.Tournament.Settings.CaptionData;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal class NotificationHistoryItemViewModel : BaseViewModel
    {
        private readonly IFormatProvider formatProvider;

        public NotificationHistoryItemViewModel(NotificationHistoryItem item, SessionContext context)
        {
            formatProvider = context.ServerFormatProvider;

            Icon = item.Icon.Bytes;
            BigImage = item.BigImage.Bytes;

            Views = item.Views;
            Clicks = item.Clicks;
            Date = TimeZoneManager.Instance.GetLocal(item.StartedDate);
            Filter = GetFilter(item.RuleName, item.Players);

            // One line per language, each written as "code: teaser".
            Message = string.Join(Environment.NewLine, item.Messages.Select(pair => GetMessage(pair.Key, pair.Value)));
            LinkTo = string.Join(Environment.NewLine, item.Links
                .Select(pair => $"{pair.Key}: {GetLink(pair.Value)}"));

            var sendToDictionary = new PlayerNotificationTypeEnumConverter(context.Constants.PlayerNotificationType);

            // The item's SendTo values are resolved to display names through the
            // DYID_PLAYER_NOTIFICATION_TYPE dictionary, and only those names are joined.
            var playerNotificationType = sendToDictionary.ConvertDictionary(context.Dictionaries.GetDictionary("DYID_PLAYER_NOTIFICATION_TYPE"), item.SendTo);
            SendTo = string.Join(", ", playerNotificationType.Values);
        }

        public DateTime Date { get; }

        public string Filter { get; }

        public string SendTo { get; }

        public byte[] Icon { get; }

        public byte[] BigImage { get; }

        public string Message { get; }

        public string LinkTo { get; }

        public int Views { get; }

        public int Clicks { get; }

        /// <summary>
        /// A rule name takes priority over the player list, and a null list gives an empty string.
        /// Up to 8 players are listed in full. A longer list shows the first 5 and a count, so 10
        /// players become "p1, p2, p3, p4, p5 and 5 more".
        /// </summary>
        private static string GetFilter(string ruleName, IReadOnlyList<string> players)
        {
            if (!string.IsNullOrEmpty(ruleName))
            {
                return ruleName;
            }

            if (players == null)
            {
                return string.Empty;
            }

            if (players.Count <= 8)
            {
                return string.Join(", ", players);
            }

            return $"{string.Join(", ", players.Take(5))} and {players.Count - 5} more";
        }

        /// <summary>
        /// Editor markup is stripped before truncating. A 1200-character text keeps its first 500
        /// characters, and a shorter one is kept whole.
        /// </summary>
        private static string GetMessage(LanguageCode code, string messageText)
        {
            var message = HTMLTools.RemoveHtmlEditorModeFromText(messageText);
            var length = Math.Min(message.Length, 500);
            var messageTeaser = message.Substring(0, length);
            return $"{code}: {messageTeaser}";
        }

        /// <summary>
        /// Returns null for an unknown link type, or for a Web link that is not a UrlInternalLink.
        /// In the interpolated line this leaves nothing after the colon.
        /// </summary>
        private string GetLink(InternalLinkCaptionData internalLinkCaption)
        {
            var link = internalLinkCaption.InternalLink;

            switch (link.LinkType)
            {
                case InternalLinkType.Web:
                    return (link as UrlInternalLink)?.Url;
                case InternalLinkType.TournamentSetting:
                    return TournamentSettingsCaptionDataFormatter.Format(internalLinkCaption.TournamentSettingsCaptionData, formatProvider);
                case InternalLinkType.Tournament:
                    return TournamentCaptionDataFormatter.Format(internalLinkCaption.TournamentCaption, formatProvider);
                default:
                    return null;
            }
        }
    }
}
