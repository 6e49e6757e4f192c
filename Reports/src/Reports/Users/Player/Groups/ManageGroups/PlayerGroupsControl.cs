/*
 * A tree list that marks a player group node with an error state image when that group's
 * CheckActions returns false. AddNode sets the mark as nodes are added. Check re-evaluates one
 * group after a change, updates its node and reports whether the group passed.
 */
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Properties;
using Com.Torsatra.ServiceManager.UIComponents.UserGUI;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Groups.ManageGroups
{
	class PlayerGroupsControl : ListBoxStyledTreeListControl
	{
		/// <summary>
		/// Index of the one error image added in the constructor; otherwise GetErrorImageIndex
		/// returns -1.
		/// </summary>
		public const int ERROR_IMAGE_INDEX = 0;

		public PlayerGroupsControl()
		{
			ImageCollection imageCollection = new ImageCollection();
			imageCollection.Images.Add(Resources.error);
			SetStateImageList(imageCollection);
		}

		protected override TreeListNode AddNode<T>(T value)
		{
			var node = base.AddNode(value);
			var playerGroup = value as BLPlayerGroup;
			if (playerGroup != null)
			{
				node.StateImageIndex = GetErrorImageIndex(playerGroup);
			}
			return node;
		}

		private static int GetErrorImageIndex(BLPlayerGroup playerGroup)
		{
			bool hasError = !playerGroup.CheckActions();
			if (hasError)
			{
				return ERROR_IMAGE_INDEX;
			}
			return -1;
		}

		public bool Check(BLPlayerGroup playerGroup)
		{
			// FindNode's result is used without a null check, so the group must already have a
			// node in the list.
			var node = FindNode(playerGroup);
			int errorImageIndex = GetErrorImageIndex(playerGroup);
			node.StateImageIndex = errorImageIndex;
			return errorImageIndex != ERROR_IMAGE_INDEX;
		}
	}
}
