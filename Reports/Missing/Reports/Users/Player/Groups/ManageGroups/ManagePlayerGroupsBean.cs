using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.TriggerActions;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups.Usages;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
    /// <summary>
    /// State shared between the action logic and the groups form; the logic sets the requests
    /// (Save, OpenUsage, AddAction, EditAction), the form and its actions control the answers
    /// (On*).
    /// </summary>
    internal class ManagePlayerGroupsBean
    {
        public Action<bool> OnLoad;
        public Action Save;
        public Action<bool> OnSave;
        public Action<BLPlayerGroup, BLPlayerGroupUsage, IWin32Window> OpenUsage;
        public Action<bool, IReadOnlyList<BLPlayerGroupUsage>> OnLoadUsages;
        public Action<IWin32Window> AddAction;
        public Action<BLPlayerGroupTriggerAction, PlayerGroupActionTriggerType, IWin32Window> EditAction;
        public Action<PlayerGroupActionTriggerType, BLPlayerGroupTriggerAction> OnAddAction;
        public Action<PlayerGroupActionTriggerType, BLPlayerGroupTriggerAction> OnEditAction;

        public PlayerGroupData PlayerGroupData { get; set; }

        /// <summary>
        /// The loaded groups, then the groups of the form to save.
        /// </summary>
        public ICollection<BLPlayerGroup> PlayerGroups { get; set; }

        public BLPlayerGroup SelectedPlayerGroup { get; set; }

        public WebDocPageUrl WebDocPageUrl { get; set; }
    }
}
