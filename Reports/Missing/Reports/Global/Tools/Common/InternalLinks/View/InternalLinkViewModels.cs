/*
 * Provides the editors for a text's link. There is one InternalLinkViewModel per offered link
 * type, each holding a URL or a target id plus the targets of its type. An
 * InternalLinksSelectionViewModel owns these editors and tracks the selected one. Init on the
 * selection model must run first, because SetInternalLink, SetData, SetCanValidate and IsReadOnly
 * only reach editors that already exist. A later Init replaces every editor. The factory builds
 * editors from the type alone.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Global.Tools.Common.InternalLinks.View
{
    /// <summary>
    /// Edits the target of one link type: a web address, or a tournament or setting of the data.
    /// </summary>
    public class InternalLinkViewModel : BaseValidateViewModel
    {
        private string url;
        private BLBaseGUID targetId;
        /// <summary>
        /// Empty until SetData is called, so bindings never see null.
        /// </summary>
        private IReadOnlyList<InternalLinkTarget> targets = new InternalLinkTarget[0];

        public InternalLinkViewModel(InternalLinkType linkType)
        {
            LinkType = linkType;
        }

        public InternalLinkType LinkType { get; }

        /// <summary>
        /// Off by default, so an editor reports no URL error until its owner turns validation on
        /// through SetCanValidate.
        /// </summary>
        public bool CanValidate { get; set; }

        public string Url
        {
            get { return url; }
            set { SetPropertyValue(ref url, value); }
        }

        public BLBaseGUID TargetId
        {
            get { return targetId; }
            set { SetPropertyValue(ref targetId, value); }
        }

        public IReadOnlyList<InternalLinkTarget> Targets
        {
            get { return targets; }
            private set { SetPropertyValue(ref targets, value); }
        }

        public InternalLink GetLink()
        {
            // Only the field for this editor's type is read. Web, like any unlisted type, gives a
            // UrlInternalLink, whose Url may be null; a tournament link may likewise carry a null
            // TargetId.
            switch (LinkType)
            {
                case InternalLinkType.Tournament:
                    return new TournamentInternalLink(TargetId);
                case InternalLinkType.TournamentSetting:
                    return new TournamentSettingInternalLink(TargetId);
                default:
                    return new UrlInternalLink(Url);
            }
        }

        public void SetLink(InternalLink link)
        {
            Url = (link as UrlInternalLink)?.Url;
            // Clears the fields of other types. A UrlInternalLink sets Url and makes TargetId
            // null, a tournament or setting link sets TargetId and makes Url null, and a null link
            // clears both.
            TargetId = (link as TournamentInternalLink)?.TournamentId ?? (link as TournamentSettingInternalLink)?.TournamentSettingId;
        }

        public void SetData(InternalLinksData data)
        {
            // Keeps only the targets whose LinkType matches this editor's, so a tournament editor
            // lists only tournaments.
            Targets = data.Targets.Where(target => target.LinkType == LinkType).ToList();
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            // A null or empty URL raises no error, so a Web link may be left blank. Only the Url
            // property of a Web editor is checked, and only while CanValidate is set.
            if (CanValidate && propertyName == nameof(Url) && LinkType == InternalLinkType.Web && !string.IsNullOrEmpty(Url) && !new UrlValidator().Validate(Url))
            {
                yield return new ValidationError("Wrong URL");
            }
        }
    }

    public class InternalLinkViewModelFactory
    {
        private readonly IServer server;
        private readonly IMessenger messenger;

        public InternalLinkViewModelFactory(IServer server, IMessenger messenger)
        {
            this.server = server;
            this.messenger = messenger;
        }

        public InternalLinkViewModel Create(InternalLinkType linkType)
        {
            return new InternalLinkViewModel(linkType);
        }
    }

    /// <summary>
    /// The link types a text may lead to, one editor each; the selected one gives the link.
    /// </summary>
    public class InternalLinksSelectionViewModel : BaseViewModel
    {
        private readonly InternalLinkViewModelFactory factory;
        private InternalLinkViewModel selectedInternalLinkViewModel;
        private bool isReadOnly;

        public InternalLinksSelectionViewModel(InternalLinkViewModelFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// Empty until Init. The private setter raises no notification, which is why Init calls
        /// OnPropertyChanged explicitly.
        /// </summary>
        public IReadOnlyList<InternalLinkViewModel> InternalLinkViewModels { get; private set; } = new InternalLinkViewModel[0];

        public InternalLinkViewModel SelectedInternalLinkViewModel
        {
            get { return selectedInternalLinkViewModel; }
            set { SetPropertyValue(ref selectedInternalLinkViewModel, value); }
        }

        /// <summary>
        /// Hides the base IsReadOnly and copies the value to every current editor. Editors created
        /// by a later Init do not receive it.
        /// </summary>
        public new bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                SetPropertyValue(ref isReadOnly, value);
                foreach (var viewModel in InternalLinkViewModels)
                {
                    viewModel.IsReadOnly = value;
                }
            }
        }

        public void Init(IReadOnlyCollection<InternalLinkType> linkTypes)
        {
            // Creates one editor per given type, in the given order. Duplicate types give
            // duplicate editors, and SetInternalLink then reaches only the first of them.
            InternalLinkViewModels = linkTypes.Select(factory.Create).ToList();
            OnPropertyChanged(nameof(InternalLinkViewModels));
            // Selects the first editor, or null when linkTypes is empty.
            SelectedInternalLinkViewModel = InternalLinkViewModels.FirstOrDefault();
        }

        /// <summary>
        /// A link of a type not offered is ignored.
        /// </summary>
        public void SetInternalLink(InternalLink link)
        {
            // Reads link.LinkType in the predicate, so a null link throws NullReferenceException
            // whenever at least one editor exists.
            var viewModel = InternalLinkViewModels.FirstOrDefault(item => item.LinkType == link.LinkType);
            if (viewModel != null)
            {
                viewModel.SetLink(link);
                SelectedInternalLinkViewModel = viewModel;
            }
        }

        public void SetData(InternalLinksData data)
        {
            foreach (var viewModel in InternalLinkViewModels)
            {
                viewModel.SetData(data);
            }
        }

        public void SetCanValidate(bool canValidate)
        {
            // This is the only way the editors' CanValidate is set from here; editors created by a
            // later Init start with it off.
            foreach (var viewModel in InternalLinkViewModels)
            {
                viewModel.CanValidate = canValidate;
            }
        }
    }
}
