/*
 * Contract for a search view. A presenter pushes permissions, info, errors and results in through
 * setters and methods. It plugs in behaviour by assigning delegates for find, delete, edit-value
 * change and selection checks. Most properties are set-only, so the presenter cannot read back
 * what it assigned; only ObjectType and Mask are readable.
 */
using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FindObjects.Common
{
    internal interface IFindObjectView
    {
        string ObjectType { get; }

        string Mask { get; set; }

        bool FindEnabled { set; }

        bool AllowFind { set; }

        bool AllowDelete { set; }

        bool AllowView { set; }

        bool AllowEdit { set; }

        void ShowInfo(string info, bool showIcon);

        void ShowError(string error);

        void HideError();

        void SetResult<T>(IReadOnlyList<T> objects);

        string ResultHeaderInfo { set; }

        string ResultFooterInfo { set; }

        Action Find { set; }

        Action Delete { set; }

        Action EditValueChanged { set; }

        Func<bool> IsSelected { set; }
    }
}
