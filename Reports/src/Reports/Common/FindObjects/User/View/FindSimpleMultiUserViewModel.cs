/*
 * Searches for several users at once and builds up a selected list. Find splits FilterMask on
 * commas and sends the masks to the service, and OnFound sorts the reply. Masks that matched
 * exactly one user go straight into SelectedUsers. Users from masks with several matches become
 * FoundUsers for the user to pick from, and AddToSelectedCommand moves the grid selection into
 * SelectedUsers. Validation of FilterMask fails while SelectedUsers is empty.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;

using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.Utils;
using Com.Torsatra.ServiceManager.UIComponents.WPF;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User.View
{
    internal class FindSimpleMultiUserViewModel : BaseFindViewModel
    {
        public FindSimpleMultiUserViewModel(IFindMultiUsersService service, SessionContext sessionContext)
        {
            this.service = service;
            this.sessionContext = sessionContext;
            AddToSelectedCommand = new DelegateCommand(AddToSelected, CanAddToSelected);
            SelectedFoundUsers = new ObservableCollection<FoundUserViewModel>();
            // The add command is enabled only while rows are picked in the grid, so it must be
            // re-evaluated each time that selection changes.
            SelectedFoundUsers.CollectionChanged += 
                (_, _) => AddToSelectedCommand.RaiseCanExecuteChanged();
            SelectedUsers = new ObservableCollection<FoundUserViewModel>();
            // Re-validating FilterMask here makes the "Select players" error appear or clear as
            // users are added or removed.
            SelectedUsers.CollectionChanged += (_, _) => Validate(nameof(FilterMask));
        }

        private readonly IFindMultiUsersService service;
        private readonly SessionContext sessionContext;
        
        private ObservableCollection<FoundUserViewModel> foundUsers;
        public ObservableCollection<FoundUserViewModel> FoundUsers
        {
            get => foundUsers;
            set => SetPropertyValue(ref foundUsers, value);
        }
        
        private ObservableCollection<FoundUserViewModel> selectedFoundUsers;
        public ObservableCollection<FoundUserViewModel> SelectedFoundUsers
        {
            get => selectedFoundUsers;
            set => SetPropertyValue(ref selectedFoundUsers, value);
        }
        
        private ObservableCollection<FoundUserViewModel> selectedUsers;
        public ObservableCollection<FoundUserViewModel> SelectedUsers 
        { 
            get => selectedUsers; 
            set => SetPropertyValue(ref selectedUsers, value);
        }

        public IDelegateCommand AddToSelectedCommand { get; }

        private bool isUsersAdded;
        public bool IsUsersAdded
        {
            get => isUsersAdded;
            set => SetPropertyValue(ref isUsersAdded, value);
        }

        private int addedUsers;
        public int AddedUsers
        {
            get => addedUsers;
            set => SetPropertyValue(ref addedUsers, value);
        }

        protected override async Task Find()
        {
            State = States.Finding;
            OnFound(await service.Find(StringUtils.SplitAndTrim(FilterMask, ',')));
        }

        private void OnFound(BLGetUserByLoginResult result)
        {
            // A reply that arrives after the state has left Finding, for example after Clear
            // during the await, is dropped.
            if (State != States.Finding) return;
            
            if (result == null)
            {
                State = States.Error;
                return;
            }

            // Single-match users are collected first so the choose pass can skip them. The
            // dictionaries key on Guid, so a user matched by two masks is kept once.
            IDictionary<BLBaseGUID, FoundUserRow> usersToAdd = new Dictionary<BLBaseGUID, FoundUserRow>();
            GetUsersToAdd(usersToAdd, result.UsersLists);
            
            IDictionary<BLBaseGUID, FoundUserRow> usersToChoose = new Dictionary<BLBaseGUID, FoundUserRow>();
            ICollection<string> masks = new List<string>();
            int total = result.TotalCount;
            GetUsersToChoose(usersToAdd, usersToChoose, masks, result.UsersLists, ref total);

            // FilterMask is rewritten to the ambiguous masks only. For "ann, bob", where ann
            // matches one user and bob matches three, ann is selected and FilterMask becomes
            // "bob". No matches at all counts as an error.
            if (usersToChoose.Count > 0)
            {
                FilterMask = string.Join(", ", masks);
                SetUsersToChoose(total, usersToAdd.Values.ToList(), usersToChoose.Values.ToList());
            }
            else if (usersToAdd.Count > 0)
            {
                SetUsersToAdd(usersToAdd.Values.ToList());
            }
            else
            {
                State = States.Error;
            }
        }

        /// <summary>
        /// The total link shows only when fewer users are listed than the server reported. For
        /// example, 20 listed out of a total of 35 shows it.
        /// </summary>
        private void SetUsersToChoose(int total, IReadOnlyList<FoundUserRow> usersToAdd, IReadOnlyList<FoundUserRow> usersToChoose)
        {
            AddUsersToSelected(usersToAdd.Select(user => new FoundUserViewModel(user.User, sessionContext)).ToList());
            FoundUsers = new ObservableCollection<FoundUserViewModel>(
                usersToChoose.Select(user => new FoundUserViewModel(user.User, sessionContext)));
            AddedUsers = usersToAdd.Count;
            State = States.Results;
            IsTotalVisible = usersToChoose.Count < total;
            Total = total;
        }

        private static void GetUsersToAdd(
            IDictionary<BLBaseGUID, FoundUserRow> usersToAdd, IReadOnlyList<BLFoundUsersList> foundUsers)
        {
            foreach (BLFoundUsersList list in foundUsers)
            {
                // A single-match list adds only its first user. Lists that are not single are left
                // to GetUsersToChoose.
                if (list.Single)
                {
                    FoundUserRow user = new FoundUserRow(list.Users.First());
                    
                    if (!usersToAdd.ContainsKey(user.User.Guid))
                        usersToAdd.Add(user.User.Guid, user);
                }
            }
        }

        private static void GetUsersToChoose(
            IDictionary<BLBaseGUID, FoundUserRow> usersToAdd, 
            IDictionary<BLBaseGUID, FoundUserRow> usersToChoose, 
            ICollection<string> masks, 
            IReadOnlyList<BLFoundUsersList> foundUsers, ref int total)
        {
            foreach (BLFoundUsersList list in foundUsers)
            {
                // Empty lists are skipped, so a mask with no matches never ends up in the
                // rewritten FilterMask.
                if (!list.Single && !list.Users.IsEmpty())
                {
                    foreach (BLFoundUser foundUser in list.Users)
                    {
                        BLUser user = foundUser.User;
                        
                        // Each duplicate lowers the server total so that Total counts distinct
                        // candidates. With a total of 10 and two duplicates, Total becomes 8.
                        if (usersToAdd.ContainsKey(user.Guid) || usersToChoose.ContainsKey(user.Guid))
                        {
                            total--;
                            continue;
                        }
                        
                        usersToChoose.Add(user.Guid, new FoundUserRow(user));
                        
                        // A mask is recorded only when its list added at least one new candidate,
                        // and each mask is recorded once.
                        string mask = list.SearchMask;
                        if (!masks.Contains(mask))
                            masks.Add(mask);
                    }
                }
            }
        }

        private void SetUsersToAdd(IReadOnlyList<FoundUserRow> usersToAdd)
        {
            AddUsersToSelected(usersToAdd.Select(user => new FoundUserViewModel(user.User, sessionContext)).ToList());
            State = GetSelectedState();
            IsUsersAdded = true;
            AddedUsers = usersToAdd.Count;
        }

        /// <summary>
        /// Lets callers select rows directly and skip the search. This path also sets IsUsersAdded
        /// and AddedUsers.
        /// </summary>
        public void SelectUsers(IReadOnlyList<FoundUserRow> users)
        {
            SetUsersToAdd(users);
        }

        private void AddToSelected()
        {
            AddUsersToSelected(SelectedFoundUsers);
            State = GetSelectedState();
        }

        /// <summary>
        /// Subclasses choose which state follows an addition. FindMultiUsersViewModel returns
        /// Initial.
        /// </summary>
        protected virtual States GetSelectedState()
        {
            return States.Selected;
        }

        private bool CanAddToSelected()
        {
            return SelectedFoundUsers.Count > 0;
        }

        /// <summary>
        /// Users already selected, compared by Guid.GetBase(), are skipped. The check uses the
        /// selected list as it was before the call, so two equal users inside the incoming
        /// collection are both added.
        /// </summary>
        private void AddUsersToSelected(ICollection<FoundUserViewModel> users)
        {
            ICollection<BLBaseGUID> selectedUserIds = selectedUsers.Select(user => user.User.Guid.GetBase()).ToList();
            
            foreach (FoundUserViewModel user in users.Where(user => !selectedUserIds.Contains(user.User.Guid.GetBase())))
                SelectedUsers.Add(user);
        }

        /// <summary>
        /// Clearing SelectedUsers first raises its CollectionChanged and re-validates FilterMask
        /// before the base class resets its own state.
        /// </summary>
        public override void Clear()
        {
            SelectedUsers.Clear();
            base.Clear();
        }

        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (!CanValidate) yield break;

            var errors = base.ValidateProperty(propertyName);
            foreach (var error in errors)
                yield return error;
            
            // The empty-selection error is attached to FilterMask because the view shows that
            // field's error.
            if (propertyName == nameof(FilterMask))
            {
                if (SelectedUsers == null || SelectedUsers.Count == 0)
                {
                    yield return new ValidationError("Select players", false);
                }
            }
        }
    }
}
