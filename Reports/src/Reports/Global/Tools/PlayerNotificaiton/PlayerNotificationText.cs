/*
 * Holds one language's version of a notification: the message text, a template id and an internal
 * link. The language itself is passed to the LocalizedContent base.
 */
using Com.Torsatra.ServiceManager.Reports.Common.Languages;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton
{
   internal class PlayerNotificationText : LocalizedContent
   {
      /// <summary>
      /// All values are set here once; the properties have no setters.
      /// </summary>
      public PlayerNotificationText(LanguageCode language, string messageText, string templateId, InternalLink internalLink) : base(language)
      {
         Message = messageText;
         InternalLink = internalLink;
         TemplateId = templateId;
      }

      public string Message { get; }

      public InternalLink InternalLink { get; }

      public string TemplateId { get; }
   }
}
