using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.CommManagers.DictionaryService;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;
using DevExpress.Mvvm;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Common.Rules
{
    /// <summary>
    /// An access rule as the editors offer it: its name (Value) and whether it has conditions on
    /// the player's session (IP, GeoIP, operating system).
    /// </summary>
    public class BLAccessRuleItem : BLBase
    {
        protected BLAccessRuleItem(TAccessRuleItem transport, IServer server)
            : base(transport, server)
        {
            Value = transport.name;
            UserSessionDependent = transport.userSessionDependent;
        }

        public string Value { get; }

        public bool UserSessionDependent { get; }
    }

    public class AccessRuleRepository : BaseRepository
    {
        public static readonly MethodId GET_ACCESS_RULES = new MethodId(nameof(GET_ACCESS_RULES), "Get access rules");

        public AccessRuleRepository(IServer server)
            : base(server)
        {
        }

        /// <summary>
        /// The rules of the user type that apply in any of the access areas.
        /// </summary>
        public Task<DictionaryServiceResult<BLAccessRuleItem>> LoadRules(BLBaseGUID userType, BLBaseGUID[] accessAreas)
        {
            return DictionarySimplifiedServiceCall.AsyncCallTask<BLAccessRuleItem>(GET_ACCESS_RULES, server, userType, accessAreas);
        }
    }

    /// <summary>
    /// Leads from a rule picker to the rules of one user type; the rule editor is not part of this
    /// code.
    /// </summary>
    public class AccessRuleNavigationService
    {
    }

    public class PlayerAccessRuleNavigationService : AccessRuleNavigationService
    {
        public PlayerAccessRuleNavigationService(IServer server, BLBaseGUID[] accessAreas)
        {
        }
    }

    /// <summary>
    /// The rule picked in a selector that tells of its changes was changed.
    /// </summary>
    public class AccessRuleChangedMessage
    {
    }

    /// <summary>
    /// Picks one access rule by its id; a rule must be picked unless AllowNullItem.
    /// </summary>
    public class AccessRuleSingleSelectionViewModel : BaseValidateViewModel
    {
        private IReadOnlyList<BLAccessRuleItem> items = new BLAccessRuleItem[0];
        private BLBaseGUID selectedKey;

        private readonly IMessenger messenger;

        public AccessRuleSingleSelectionViewModel(AccessRuleNavigationService navigationService, IMessenger messenger)
        {
            this.messenger = messenger;
        }

        public IReadOnlyList<BLAccessRuleItem> Items
        {
            get { return items; }
            set
            {
                SetPropertyValue(ref items, value);
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }

        public BLBaseGUID SelectedKey
        {
            get { return selectedKey; }
            set
            {
                SetPropertyValue(ref selectedKey, value);
                Validate(nameof(SelectedItem));
                messenger?.Send(new AccessRuleChangedMessage());
            }
        }

        /// <summary>
        /// No rule may be picked; a picked id must still be one of the rules.
        /// </summary>
        public bool AllowNullItem { get; set; }

        public BLAccessRuleItem SelectedItem
        {
            get { return Items.FirstOrDefault(item => item.Guid.GetBase().Equals(SelectedKey)); }
            set { SelectedKey = value?.Guid.GetBase(); }
        }

        public void SetData(IReadOnlyList<BLAccessRuleItem> rules)
        {
            Items = rules;
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (propertyName == nameof(SelectedItem) && SelectedItem == null && (SelectedKey != null || !AllowNullItem))
            {
                yield return new ValidationError("Select a rule.");
            }
        }
    }
}

namespace Com.Torsatra.ServiceManager.TransportLayer
{
    /// <summary>
    /// A rule of a user type (userType) for the access areas it applies in.
    /// </summary>
    public class TAccessRuleItem : TBaseObject
    {
        public string name;

        public bool userSessionDependent;

        public TGuid userType;

        public TGuid[] accessAreas;
    }
}
