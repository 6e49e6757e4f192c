using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;

namespace Com.Torsatra.ServiceManager.Reports.Common
{
    public static class UserHelper
    {
        /// <summary>
        /// The user's login, or null without a user.
        /// </summary>
        public static string GetLogin(BLUser user)
        {
            return user?.Name;
        }

        /// <summary>
        /// The user's login, or "System" when no user did it.
        /// </summary>
        public static string GetLoginOrSystem(BLUser user)
        {
            return user?.Name ?? "System";
        }
    }
}
