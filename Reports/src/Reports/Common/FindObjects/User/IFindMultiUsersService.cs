/*
 * Multi-mask user search. Find returns BLGetUserByLoginResult, while OnFound carries
 * BLFoundUsersList items, so the two result types differ.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User
{
    internal interface IFindMultiUsersService : IFindObjectService<BLFoundUsersList>
    {
        Task<BLGetUserByLoginResult> Find(IReadOnlyList<string> masks);
    }
}
