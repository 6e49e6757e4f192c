/*
 * Adds a way to take a single user back out of the selected list. The view binds SelectedUser, and
 * RemoveFromSelectedCommand removes that user from SelectedUsers.
 */
using System.Windows.Input;
using DevExpress.Mvvm;

using Com.Torsatra.ServiceManager.Reports.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User.View
{
    internal class FindMultiUsersViewModel : FindSimpleMultiUserViewModel
    {
        public FindMultiUsersViewModel(IFindMultiUsersService service, SessionContext sessionContext) :
            base(service, sessionContext)
        {
            RemoveFromSelectedCommand = new DelegateCommand(RemoveFromSelected);
        }
        
        private FoundUserViewModel selectedUser;
        public FoundUserViewModel SelectedUser
        {
            get => selectedUser;
            set => SetPropertyValue(ref selectedUser, value);
        }

        public ICommand RemoveFromSelectedCommand { get; }
        
        private void RemoveFromSelected()
        {
            SelectedUsers.Remove(SelectedUser);
        }

        /// <summary>
        /// Adding users returns this finder to Initial rather than Selected, so searching stays
        /// open after each addition.
        /// </summary>
        protected override States GetSelectedState()
        {
            return States.Initial;
        }
    }
}
