/*
 * Multi-object search view specialised to FoundUserRow; the selection arrives as SelectedObject
 * wrappers through a set-only property.
 */
using System.Collections.Generic;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Multi;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.User
{
    internal interface IFindMultiUserView : IFindMultiObjectsView<FoundUserRow>
    {
        IReadOnlyList<SelectedObject<FoundUserRow>> Selected { set; }
    }
}
