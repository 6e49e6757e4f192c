/*
 * Display models for a found user. The base class holds read-only text fields, and
 * FoundUserViewModel fills them from a BLUser and keeps that user for the finders to read its
 * Guid.
 */
using Com.Torsatra.ServiceManager.UIComponents.WPF;

using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User.View
{
    public class FoundUserItemViewModel : BaseViewModel
    {
        public string TypeString { get; protected set; }
        public string Name { get; protected set; }
        public string FullName { get; protected set; }
        public string Face { get; protected set; }
    }
    
    internal class FoundUserViewModel : FoundUserItemViewModel
    {
        public FoundUserViewModel(BLUser user, SessionContext sessionContext)
        {
            User = user;
            // The user type is shown as text taken from the session's "DYID_USER_TYPE" dictionary,
            // indexed by user.UserType.
            TypeString = sessionContext.Dictionaries.GetDictionary("DYID_USER_TYPE")[user.UserType];
            Name = user.Name;
            FullName = user.FullName;
            Face = user.Face;
        }
        
        public BLUser User { get; }
    }
}
