/*
 * Manages the set of per-language MessageViewModel editors for a player notification. Each editor
 * is built with the shared messenger, link factory and session context. The constructor restricts
 * the links to web, tournament and tournament-setting types. SetMessageContent loads stored texts
 * into the editors, SetData pushes link lookup data to them, and GetMessages reads back only the
 * editors that hold content.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Localization.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks;
using Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.View;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Registrators;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.PlayerNotificaiton.View
{
    internal class MessageContentViewModel : ContentViewModel<MessageViewModel>
    {
        private readonly IMessenger messenger;
        private readonly InternalLinkViewModelFactory internalLinkViewModelFactory;
        private readonly SessionContext context;

        public MessageContentViewModel(IMessenger messenger, InternalLinkViewModelFactory internalLinkViewModelFactory, SessionContext context) : base(context.SessionData)
        {
            this.messenger = messenger;
            this.internalLinkViewModelFactory = internalLinkViewModelFactory;
            this.context = context;

            var linkTypes = new[]
            {
                InternalLinkType.Web,
                InternalLinkType.Tournament,
                InternalLinkType.TournamentSetting
            };
            // Runs after the three fields are assigned, because CreateLocalizedContentViewModel
            // reads them when it builds editors.
            Init(linkTypes);
        }

        public void SetMessageContent(IReadOnlyList<PlayerNotificationText> messageList)
        {
            SetContent(messageList, SetLocalizedContent);
        }

        public void SetData(InternalLinksData internalLinksData)
        {
            // The same lookup data goes to every language editor, filled or not.
            foreach (var item in LocalizedContentViewModels)
            {
                item.SetData(internalLinksData);
            }
        }
        
        private void Init(IReadOnlyCollection<InternalLinkType> linkTypes)
        {
            // The base Init runs before the loop, so the allowed link types reach the editors that
            // exist once it finishes.
            Init();
            foreach (var item in LocalizedContentViewModels)
            {
                item.Init(linkTypes);
            }
        }

        /// <summary>
        /// The per-item setter passed to SetContent, which copies one stored text and its link onto
        /// one editor.
        /// </summary>
        private static void SetLocalizedContent(MessageViewModel viewModel, PlayerNotificationText content)
        {
            viewModel.SetMessageSettings(content.Message, content.InternalLink);
        }

        protected override MessageViewModel CreateLocalizedContentViewModel()
        {
            return new MessageViewModel(messenger, internalLinkViewModelFactory, context);
        }
        
        /// <summary>
        /// Each result carries the editor's language, text, template id and link. The link is null
        /// when that editor has links disabled.
        /// </summary>
        public IReadOnlyList<PlayerNotificationText> GetMessages() => GetFilledLocalizedContentViewModels()
            .Select(item => new PlayerNotificationText(item.LanguageCode, item.MessageText, item.TemplateId, item.GetMessageSettings()))
            .ToList();
    }
}
