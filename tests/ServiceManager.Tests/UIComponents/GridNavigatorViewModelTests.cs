/*
 * Exercises GridNavigatorViewModel without a window: ShowList builds grid columns from a row
 * type's properties, ShowCard turns one object into caption and value fields, and SetLoading ties
 * the loading state, progress and cancel command to an ILongTimeCallService, with CallService
 * recording the cancel.
 */
using System.Linq;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using Xunit;

namespace ServiceManager.Tests
{
    public class GridNavigatorViewModelTests
    {
        private class Row
        {
            /// <summary>
            /// DisplayText replaces the property name as the caption of both column and card field.
            /// </summary>
            [DisplayText("Player login")]
            public string Login { get; set; }

            public int Level { get; set; }

            public string Secret { get; set; }
        }

        private class CallService : ILongTimeCallService
        {
            public double? Progress { get; set; }

            public bool Cancelled { get; private set; }

            public void CancelCall()
            {
                Cancelled = true;
            }
        }

        [Fact]
        public void ListHasColumnsCaptionedByDisplayTextOrNameAndCardShowsOneObjectsVisibleProperties()
        {
            var viewModel = new GridNavigatorViewModel();
            var rows = new[] { new Row { Login = "ann", Level = 3 }, new Row { Login = "bob" } };

            // Secret is passed as hidden: it still gets a column, but one that is not visible.
            viewModel.ShowList(rows, typeof(Row), new[] { nameof(Row.Secret) });
            Assert.False(viewModel.IsCard);
            Assert.Equal(rows, viewModel.ReportGrid.Rows);
            Assert.Equal(new[] { "Player login:True", "Level:True", "Secret:False" },
                viewModel.ReportGrid.Columns.Select(column => column.Caption + ":" + column.Visible));
            viewModel.ReportGrid.SelectedRows = new[] { rows[1] };
            Assert.Equal(new[] { rows[1] }, viewModel.SelectedRows);

            // On the card the hidden property is left out entirely, and the shown object becomes
            // the only selected row.
            viewModel.ShowCard(rows[0], new[] { nameof(Row.Secret) });
            Assert.True(viewModel.IsCard);
            Assert.Equal(new[] { "Player login=ann", "Level=3" }, viewModel.CardFields.Select(field => field.Key + "=" + field.Value));
            Assert.Equal(new[] { rows[0] }, viewModel.SelectedRows);
        }

        [Fact]
        public void LoadingShowsTheServicesProgressAndCancelCallsIt()
        {
            var viewModel = new GridNavigatorViewModel();
            var service = new CallService { Progress = 40 };

            viewModel.SetLoading(service);
            Assert.True(viewModel.IsLoading);
            Assert.Equal(40, viewModel.Progress);
            // CancelCommand forwards to the service's CancelCall, which CallService records in
            // Cancelled.
            viewModel.CancelCommand.Execute(null);
            Assert.True(service.Cancelled);

            // Passing null ends loading and clears the progress.
            viewModel.SetLoading(null);
            Assert.False(viewModel.IsLoading);
            Assert.Null(viewModel.Progress);
        }
    }
}
