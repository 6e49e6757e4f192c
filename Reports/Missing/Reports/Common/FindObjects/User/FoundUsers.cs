/*
 * Turns a server search for users by login masks into the result types the search views use.
 * BaseFindUsersService sends the masks, its user types and the face in one call and gets back one
 * BLFoundUsersList per mask, or null when the call fails. FindMultiUsersService wraps all lists
 * into a BLGetUserByLoginResult. FindUserService flattens the users of its one mask into
 * FoundUserRow items for FindSingleObjectViewModel. Both raise OnFound after every call with a
 * success flag, a count and the data, which is null on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Common;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User
{
    /// <summary>
    /// Wraps one found user as the row type a single-object search turns into an item.
    /// </summary>
    internal class FoundUserRow
    {
        public FoundUserRow(BLUser user)
        {
            User = user;
        }

        public FoundUserRow(BLFoundUser user)
            : this(user.User)
        {
        }

        public BLUser User { get; }
    }

    /// <summary>
    /// Pairs an object with a checked flag; the flag can change after creation, the object cannot.
    /// </summary>
    internal class SelectedObject<T> : ISelectedObject
    {
        public SelectedObject(T obj, bool selected)
        {
            Object = obj;
            Selected = selected;
        }

        public T Object { get; }

        public bool Selected { get; set; }
    }

    internal class BLFoundUser
    {
        public BLFoundUser(BLUser user)
        {
            User = user;
        }

        public BLUser User { get; }
    }

    /// <summary>
    /// The users one login mask found; Single when the mask names exactly one.
    /// </summary>
    internal class BLFoundUsersList
    {
        protected BLFoundUsersList(TFoundUsersList transport, IServer server)
        {
            SearchMask = transport.searchMask;
            Single = transport.single;
            // A null users array gives an empty list, so Users is never null.
            Users = (transport.users ?? new TUser[0]).Select(user => new BLFoundUser(new BLUser(user, server))).ToList();
        }

        public string SearchMask { get; }

        public bool Single { get; }

        public IReadOnlyList<BLFoundUser> Users { get; }
    }

    /// <summary>
    /// The lists of all masks; TotalCount counts the users of the masks that need a choice.
    /// </summary>
    internal class BLGetUserByLoginResult
    {
        public BLGetUserByLoginResult(IReadOnlyList<BLFoundUsersList> usersLists)
        {
            UsersLists = usersLists;
            // Example: mask "ann" (Single, 1 user) and mask "b*" (5 users) give TotalCount 5,
            // because the single match is left out.
            TotalCount = usersLists.Where(list => !list.Single).Sum(list => list.Users.Count);
        }

        public IReadOnlyList<BLFoundUsersList> UsersLists { get; }

        public int TotalCount { get; }
    }

    /// <summary>
    /// Finds users of the given types by login masks (each may hold '*'), of one face or any.
    /// </summary>
    internal abstract class BaseFindUsersService
    {
        private readonly BLBaseGUID[] userTypes;
        private readonly IServer server;

        protected BaseFindUsersService(BLBaseGUID[] userTypes, IServer server)
        {
            this.userTypes = userTypes;
            this.server = server;
        }

        /// <summary>
        /// FindUserService.SetFace sets it; FindMultiUsersService never does, so its calls send
        /// whatever Face holds, null by default.
        /// </summary>
        protected string Face { get; set; }

        /// <summary>
        /// Null when the call failed.
        /// </summary>
        protected async Task<IReadOnlyList<BLFoundUsersList>> FindLists(IReadOnlyList<string> masks)
        {
            // The arguments go in this order: the masks as an array, the user types as prepared
            // GUIDs, then the face. The last argument gives the type the returned objects are read
            // as.
            var args = await SimplifiedServiceCall.AsyncCallTask(MethodIdCM.FIND_USERS_BY_LOGIN, server,
                new object[] { masks.ToArray(), TLConverter.PrepareGuidArray(userTypes), Face.PrepareString() }, typeof(BLFoundUsersList));

            // IsLoaded false gives null, so callers can tell a failed call from a search that
            // found nothing.
            return args.IsLoaded ? args.Objects.Cast<BLFoundUsersList>().ToList() : null;
        }
    }

    internal class FindMultiUsersService : BaseFindUsersService, IFindMultiUsersService
    {
        public FindMultiUsersService(BLBaseGUID[] userTypes, IServer server)
            : base(userTypes, server)
        {
        }

        public event Action<bool, int, IReadOnlyList<BLFoundUsersList>> OnFound;

        public async Task<BLGetUserByLoginResult> Find(IReadOnlyList<string> masks)
        {
            var lists = await FindLists(masks);
            var result = lists == null ? null : new BLGetUserByLoginResult(lists);

            // OnFound fires on failure too, with false, 0 and null lists.
            OnFound?.Invoke(result != null, result?.TotalCount ?? 0, lists);
            return result;
        }
    }

    internal class FindUserService : BaseFindUsersService, IFindSingleObjectService<FoundUserRow>
    {
        public FindUserService(BLBaseGUID[] userTypes, IServer server)
            : base(userTypes, server)
        {
        }

        public event Action<bool, int, IReadOnlyList<FoundUserRow>> OnFound;

        public void SetFace(string face)
        {
            Face = face;
        }

        public async Task<FindObjects<FoundUserRow>> Find(string mask)
        {
            var lists = await FindLists(new[] { mask });
            // Users of every returned list are flattened into one list of rows. The row count is
            // also passed as the total, so IsTotalVisible never turns on for this service.
            var rows = lists?.SelectMany(list => list.Users).Select(user => new FoundUserRow(user.User)).ToList();

            OnFound?.Invoke(rows != null, rows?.Count ?? 0, rows);
            return rows == null ? null : new FindObjects<FoundUserRow>(rows, rows.Count);
        }
    }
}
