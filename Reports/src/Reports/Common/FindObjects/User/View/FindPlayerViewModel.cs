/*
 * Finds one user through a FindUserService and wraps each result row in a FoundUserViewModel built
 * with the session context.
 */
using DevExpress.Mvvm;

using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Single;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User.View
{
    internal class FindPlayerViewModel : FindSingleObjectViewModel<FoundUserRow, FoundUserViewModel>
    {
        private readonly FindUserService service;
        private readonly SessionContext sessionContext;
    
        public FindPlayerViewModel(FindUserService service, SessionContext sessionContext, IMessenger messenger) : 
            base(service, messenger)
        {
            this.service = service;
            this.sessionContext = sessionContext;
        }

        /// <summary>
        /// Forwards the face value to the service and keeps no copy here, so later searches use
        /// whatever the service holds.
        /// </summary>
        public void SetFace(string face)
        {
            service.SetFace(face);
        }

        /// <summary>
        /// The session context is needed because FoundUserViewModel reads the user-type dictionary
        /// from it.
        /// </summary>
        protected override FoundUserViewModel CreateItemViewModel(FoundUserRow row)
        {
            return new FoundUserViewModel(row.User, sessionContext);
        }
    }
}
