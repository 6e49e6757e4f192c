/*
 * Tests the tree navigator view model: OnClick fires only when SelectedNode changes to a different
 * non-null node, AddActionToolItems replaces earlier items instead of appending them, and an
 * action tool item's click command runs its callback only while Enabled.
 */
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TreeNavigator;
using Xunit;

namespace ServiceManager.Tests
{
    public class TreeNavigatorViewModelTests
    {
        [Fact]
        public void OnClickIsRaisedOnlyWhenTheSelectionChanges()
        {
            var viewModel = new TreeNavigatorViewModel(ClientSettingsConfig.Instance);
            var clicked = new List<TreeNavigatorNode>();
            viewModel.OnClick += clicked.Add;
            var root = new TreeNavigatorNode("Server", false, null, NodeIcon.Folder2);
            var child = new TreeNavigatorNode("Report", false, root, NodeIcon.Node);

            // Selecting root twice and then null adds nothing, so only root and child are
            // recorded.
            viewModel.SelectedNode = root;
            viewModel.SelectedNode = root;
            viewModel.SelectedNode = child;
            viewModel.SelectedNode = null;

            Assert.Equal(new[] { root, child }, clicked);
            // The path leaves out the root and ends with the separator after the child's caption.
            Assert.Equal("Report>", child.GetPathWithoutRoot(">"));
        }

        [Fact]
        public void AddActionToolItemsReplacesThePopupItems()
        {
            var viewModel = new TreeNavigatorViewModel(ClientSettingsConfig.Instance);
            var first = new ActionToolItemViewModel("First", _ => { });
            var second = new ActionToolItemViewModel("Second", _ => { });

            viewModel.AddActionToolItems(new BaseToolItemViewModel[] { first, new SeparatorToolItemViewModel() });
            viewModel.AddActionToolItems(new BaseToolItemViewModel[] { second });

            Assert.Equal(new BaseToolItemViewModel[] { second }, viewModel.ActionToolItems);
            // ToolItems stays at exactly one entry after both calls.
            Assert.Same(viewModel.ToolItems[0], Assert.Single(viewModel.ToolItems));
        }

        [Fact]
        public void ClickCommandFollowsEnabled()
        {
            ToolClickArgs clickArgs = null;
            var item = new ActionToolItemViewModel("Run", args => clickArgs = args);

            item.Enabled = false;
            // The bool passed to Execute becomes CallFromTree in the click arguments, and while
            // disabled the callback does not run at all.
            item.ClickCommand.Execute(true);
            Assert.Null(clickArgs);

            item.Enabled = true;
            item.ClickCommand.Execute(true);
            Assert.Same(item, clickArgs.Item);
            Assert.True(clickArgs.CallFromTree);
        }
    }
}
