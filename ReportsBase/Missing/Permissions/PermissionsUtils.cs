using System.Linq;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;

namespace Com.Torsatra.ServiceManager.ReportsBase.Permissions
{
    /// <summary>
    /// Checks permissions against those of the operator logged in to the server.
    /// </summary>
    public static class PermissionsUtils
    {
        public static bool Check(PermissionsInfo permissions, IServer server)
        {
            return permissions == null || permissions.Names.Count == 0 || permissions.Names.Any(((ServerConnect)server).Permissions.Contains);
        }

        public static bool Check(string permission, IServer server)
        {
            return Check(new PermissionsInfo(permission), server);
        }
    }
}
