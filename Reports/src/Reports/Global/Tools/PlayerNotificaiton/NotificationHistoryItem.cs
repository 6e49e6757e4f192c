/*
 * Holds one history entry of a notification. Icon, big image, start date and target types are
 * fixed by the constructor, while counters, player names, rule name and per-language messages and
 * links can be set afterwards. Settable properties that are never assigned keep their defaults:
 * zero counts and null strings or collections.
 */
using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
  class NotificationHistoryItem
  {
    public NotificationHistoryItem(FileStorageItem icon, FileStorageItem bigImage, DateTime startedDate, IReadOnlyList<PlayerNotificationType> sendTo)
    {
      Icon = icon;
      BigImage = bigImage;
      StartedDate = startedDate;
      SendTo = sendTo;
    }

    public FileStorageItem Icon { get; }

    public FileStorageItem BigImage { get; }

    public int Clicks { get; set; }

    public int Views { get; set; }

    public IReadOnlyList<string> Players { get; set; }

    public string RuleName { get; set; }

    public DateTime StartedDate { get; }

    public IReadOnlyList<PlayerNotificationType> SendTo { get; }

    public Dictionary<LanguageCode, string> Messages { get; set; }
        
    /// <summary>
    /// Keyed by the same LanguageCode type as Messages, with one link caption per language.
    /// </summary>
    public Dictionary<LanguageCode, InternalLinkCaptionData> Links { get; set; }
  }
}
