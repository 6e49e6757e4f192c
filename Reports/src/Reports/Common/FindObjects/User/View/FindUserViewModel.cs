/*
 * Single-user finder used to choose a referrer. It turns each found row into a FoundUserViewModel
 * with the session context, and FilterMask stays invalid until an item has been selected.
 */
using System.Collections.Generic;
using DevExpress.Mvvm;

using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Single;
using Com.Torsatra.ServiceManager.UIComponents.WPF.Validation;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User.View
{
    internal class FindUserViewModel : FindSingleObjectViewModel<FoundUserRow, FoundUserViewModel>
    {
        private readonly SessionContext sessionContext;
    
        public FindUserViewModel(IFindSingleObjectService<FoundUserRow> service, SessionContext sessionContext, IMessenger messenger) : 
            base(service, messenger)
        {
            this.sessionContext = sessionContext;
        }

        /// <summary>
        /// The session context passes through to FoundUserViewModel, which uses it to resolve the
        /// user-type text.
        /// </summary>
        protected override FoundUserViewModel CreateItemViewModel(FoundUserRow row)
        {
            return new FoundUserViewModel(row.User, sessionContext);
        }
        
        /// <summary>
        /// Nothing is reported while CanValidate is false. Otherwise the base errors come first and
        /// the referrer check is added after them.
        /// </summary>
        protected override IEnumerable<ValidationError> ValidateProperty(string propertyName)
        {
            if (!CanValidate) yield break;

            var errors = base.ValidateProperty(propertyName);
            foreach (var error in errors)
                yield return error;

            if (propertyName == nameof(FilterMask))
            {
                // A typed mask is not enough on its own. An item must actually be selected for
                // FilterMask to pass.
                if (SelectedItem == null)
                    yield return new ValidationError("Please select referrer!", false);
            }
        }
    }
}
