/*
 * Registers a single-selection action that hands the selected object to
 * ManagePlayerGroupsActionLogic, which does the actual work when Call runs.
 */
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;
using Com.Torsatra.ServiceManager.BizLogic;
using System;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
    class ManagePlayerGroupsReportAction : SingleSelectionAction
    {
		public override string GetCaption()
		{
			return "Manage player groups";
		}

		public override PermissionsInfo GetPermissions()
		{
			return new PermissionsInfo("Manage player groups");
		}

		protected override void Execute(BLBase selectedObject, IController controller)
		{
			// The cast requires the selection's Guid to be a BLBaseGUID; any other type throws
			// InvalidCastException here.
			new ManagePlayerGroupsActionLogic((BLBaseGUID) selectedObject.Guid, controller, selectedObject.Server).Call();
		}

	}
}
