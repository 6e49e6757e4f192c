using System.Collections.Generic;
using System.Linq;

namespace Com.Torsatra.ServiceManager.ReportsBase.Permissions
{
    /// <summary>
    /// Permission names of a report or action: any one of them grants it, and none (null or empty
    /// names) needs no permission.
    /// </summary>
    public class PermissionsInfo
    {
        public PermissionsInfo(params string[] names)
        {
            Names = (names ?? new string[0]).Where(name => !string.IsNullOrEmpty(name)).ToList();
        }

        public IReadOnlyList<string> Names { get; }
    }
}
