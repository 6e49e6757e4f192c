using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Schedule;
using Com.Torsatra.ServiceManager.Reports.Registrators.Descriptors.ServerExplorer.PlayerControl;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics.View;
using Com.Torsatra.ServiceManager.ReportsBase;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;
using Com.Torsatra.ServiceManager.ReportsBase.Selectors;
using Com.Torsatra.ServiceManager.StandIn;
using Com.Torsatra.ServiceManager.TransportLayer;
using Com.Torsatra.ServiceManager.UIComponents;
using Com.Torsatra.ServiceManager.UIComponents.BaseUIC.GridNavigators;
using NodaTime;
using Xunit;

namespace ServiceManager.Tests
{
    public class AvatarsTests
    {
        private static readonly string SeedPath = WriteSeed();

        /// <summary>
        /// Europe/Paris is UTC+1 in winter and UTC+2 in summer, and the expected instants below
        /// depend on that shift.
        /// </summary>
        private static readonly DateTimeZone Paris = DateTimeZoneProviders.Tzdb["Europe/Paris"];


        /// <summary>
        /// A settable clock, so the publish window's idea of now is fixed by the test.
        /// </summary>
        private class Clock : IClock
        {
            public Instant Now { get; set; }

            public Instant GetCurrentInstant() => Now;
        }

        private static string WriteSeed()
        {
            var path = Path.GetTempFileName();
            // Each pack gets one avatar whose id is "a-" plus the pack's id, so merge results can
            // be traced. Its publish date is 08:00 local in Paris and its planned date 06:00Z; on
            // 1 May Paris is UTC+2, so the two name the same moment.
            string Pack(string id, string name, string status, bool system) => $$"""
                { "guid": { "id": "{{id}}" }, "name": "{{name}}", "status": { "id": "{{status}}" }, "system": {{(system ? "true" : "false")}},
                  "total": 1, "avatars": [ { "guid": { "id": "a-{{id}}" } } ], "timezone": { "id": "Europe/Paris" },
                  "publishDate": "2024-05-01T08:00:00", "plannedPublishDate": "2024-05-01T06:00:00Z" }
                """;

            File.WriteAllText(path, $$"""
                {
                  "operators": [ { "user": "admin", "password": "secret", "permissions": [ "Merge avatars packs", "Publish avatars pack" ] } ],
                  "objects": {
                    "TSessionConstant": [
                      { "group": "AvatarsPackStatusIds", "name": "Unpublished", "id": { "id": "s0" } },
                      { "group": "AvatarsPackStatusIds", "name": "Published", "id": { "id": "s1" } },
                      { "group": "AvatarsPackStatusIds", "name": "Archived", "id": { "id": "s2" } },
                      { "group": "AvatarsPackStatusIds", "name": "Deleted", "id": { "id": "s3" } },
                      { "group": "AvatarTypeIds", "name": "Custom", "id": { "id": "t0" } },
                      { "group": "AvatarTypeIds", "name": "Standard", "id": { "id": "t1" } },
                      { "group": "AvatarTypeIds", "name": "System", "id": { "id": "t2" } } ],
                    "TDictionary": [ { "name": "DYID_AVATARS_PACK_STATUS", "items": [ { "id": { "id": "s1" }, "value": "Published" } ] } ],
                    "{{typeof(TAvatarsPackListItem).FullName}}": [ {{Pack("p1", "Animals", "s1", false)}}, {{Pack("p2", "Cars", "s0", false)}}, {{Pack("p3", "Default", "s1", true)}} ],
                    "TAvatarUsageStats": [
                      { "avatarId": { "id": "a-p1" }, "avatarType": { "id": "t1" }, "pack": "Animals", "setByPlayer": 5, "setBySystem": 2, "setByAdministrator": 1 },
                      { "avatarId": { "id": "none" }, "avatarType": { "id": "t2" }, "setBySystem": 7 },
                      { "avatarId": { "id": "own" }, "avatarType": { "id": "t0" }, "setByPlayer": 3 } ]
                  }
                }
                """);

            return path;
        }

        private static Task<ServerConnect> LogIn()
        {
            return StandInLogin.LogIn(SeedPath);
        }

        private static async Task<List<AvatarsPacksReport>> LoadPacks(IServer server, Action<AvatarsPacksReportFilter> setFilter = null)
        {
            var descriptor = new AvatarsPacksDescriptor();
            // The filter type must have a constructor that takes the server, since it is created
            // by reflection with that one argument.
            var filter = (AvatarsPacksReportFilter)Activator.CreateInstance(descriptor.FilterReportType, server);

            // The adjustment runs before the call, so it decides what the server filters on.
            setFilter?.Invoke(filter);
            // The filter is the loading method's only argument.
            var result = await SimplifiedServiceCall.AsyncCallTask(descriptor.LoadingMethodId, server, new object[] { filter }, descriptor.TargetObjectType);

            Assert.True(result.IsLoaded);

            return result.Objects.Cast<AvatarsPacksReport>().ToList();
        }

        private static IAction Action(string caption)
        {
            // Single throws if no action in the tree has this caption or more than one has.
            return new AvatarsPacksDescriptor().ActionTree.OfType<IAction>().Single(action => action.GetCaption() == caption);
        }

        [Fact]
        public async Task PacksListLoadsAndMergeJoinsOrdinaryPacksIntoTheFirst()
        {
            var server = await LogIn();
            var packs = await LoadPacks(server);
            var merge = Action("Merge packs");

            Assert.Equal(new[] { "Animals", "Cars", "Default" }, packs.Select(pack => pack.AvatarsPackName));
            Assert.Equal(new[] { AvatarsPackStatus.Published, AvatarsPackStatus.Unpublished, AvatarsPackStatus.Published }, packs.Select(pack => pack.Status).ToArray());
            Assert.Equal("Published", packs[0].StatusName);
            // 06:00Z on 1 May 2024 comes straight from the seed's plannedPublishDate.
            Assert.Equal(Instant.FromUtc(2024, 5, 1, 6, 0), packs[0].PlannedPublishInstant);
            // Animals with the system pack Default is only one ordinary pack, so merge is
            // disabled; adding Cars gives two ordinary ones and enables it even with Default still
            // selected.
            Assert.Equal(ActionState.Disabled, merge.CheckActionState(new ActionArgs(new SelectionController(packs[0], packs[2]))));
            Assert.Equal(ActionState.Normal, merge.CheckActionState(new ActionArgs(new SelectionController(packs[0], packs[1], packs[2]))));
            // Publishing is enabled for a selection of the system pack and the unpublished one.
            Assert.Equal(ActionState.Normal, Action("Publish pack").CheckActionState(new ActionArgs(new SelectionController(packs[2], packs[1]))));

            // Animals and Cars are merged; the test expects the first one to survive.
            await new AvatarsPackRepository(server).Merge(packs.Take(2).GetIdList());

            // After the merge, exactly one non-system pack is left.
            var merged = Assert.Single(await LoadPacks(server), pack => !pack.IsSystem);
            var pack1 = await new AvatarsPackRepository(server).Get(merged.Guid);

            Assert.Equal(2, merged.Total);
            // The surviving pack holds both packs' avatars, a-p1 then a-p2, so its total goes from
            // 1 to 2.
            Assert.Equal(new[] { "a-p1", "a-p2" }, pack1.Value.Avatars.Select(avatar => avatar.Id.Value));
        }

        [Fact]
        public async Task GridShowsPacksAsTheirPropertiesDescriptorSays()
        {
            var server = await LogIn();

            // The date is the archive date: publishing p1 with it set gives p1 an archive date,
            // while p2 keeps none.
            Assert.True(await new AvatarsPackRepository(server).Publish(new PublishAvatarPacksArgs(new[] { new BLBaseGUID("p1") }, true, new LocalDateTime(2099, 1, 1, 0, 0), Paris)));
            var packs = await LoadPacks(server);
            var grid = new GridNavigatorViewModel();

            // Columns are built from the report type's properties descriptor, which is what the
            // checks below read.
            grid.ShowList(packs, typeof(AvatarsPacksReport));
            var columns = grid.ReportGrid.Columns.ToDictionary(column => column.FieldName);

            // The ArchiveDate cell gets GrayColor for p1, which now has an archive date, and no
            // colour for p2.
            Assert.Equal(new Color?[] { UserColors.GrayColor, null }, packs.Take(2).Select(columns[nameof(AvatarsPacksReport.ArchiveDate)].GetColor));
            // The Avatars column is drawn with a template taken from a XAML resource file, while
            // Total uses no template.
            Assert.Equal(("AvatarsResources.xaml", "AvatarsListTemplate"), (columns[nameof(AvatarsPacksReport.Avatars)].ResourceName, columns[nameof(AvatarsPacksReport.Avatars)].ValueTemplateKey));
            Assert.Null(columns[nameof(AvatarsPacksReport.Total)].ValueTemplateKey);
        }

        [Fact]
        public async Task PacksListKeepsThePacksOfTheFiltersNameAndStatuses()
        {
            var server = await LogIn();
            var packs = await LoadPacks(server, filter =>
            {
                // The padded " A " still matches, so the name is trimmed and compared ignoring
                // case: Animals, Cars and Default all contain an "a".
                filter.PackName = " A ";
                filter.Status = new ListSelector();
                // Only s1 is selected, so Cars, the one s0 pack, drops out and Animals and Default
                // remain.
                filter.Status.SelectItems(new[] { new BLBaseGUID("s1") });
            });

            Assert.Equal(new[] { "Animals", "Default" }, packs.Select(pack => pack.AvatarsPackName));
        }

        [Fact]
        public async Task CreatedPackKeepsItsScheduleAndIsPublishedThenArchived()
        {
            var server = await LogIn();
            var repository = new AvatarsPackRepository(server);
            // A null id makes this a new pack. 09:30 on 1 March 2030 in Paris is UTC+1, so the
            // list must show 08:30 UTC.
            var pack = new AvatarsPack(null, AvatarsPackStatus.Unpublished, "Birds", new Schedule(new LocalDateTime(2030, 3, 1, 9, 30), null, Paris));

            // One avatar with a two-byte image; it must get a storage id once the pack is saved.
            pack.SetAvatars(new[] { new AvatarContent("owl.png", new FileStorageItem("owl.png", new byte[] { 1, 2 })) });

            // SetStandard saves the new pack.
            Assert.True(await repository.SetStandard(pack));
            var row = Assert.Single(await LoadPacks(server), listed => listed.AvatarsPackName == "Birds");
            Assert.Equal((Instant.FromUtc(2030, 3, 1, 8, 30), 1, false), (row.PlannedPublishInstant, row.Total, row.IsSystem));

            // "bir" finds Birds, ignoring case, when the second argument is false; with true the
            // same search finds nothing.
            var found = Assert.Single((await repository.Find("bir", false, 10)).Value);
            var created = (await repository.Get(found.Id)).Value;

            Assert.Empty((await repository.Find("bir", true, 10)).Value);
            Assert.Equal(("Birds", AvatarsPackStatus.Unpublished), (created.Name, created.Status));
            Assert.Equal((new LocalDateTime(2030, 3, 1, 9, 30), (LocalDateTime?)null, Paris), (created.Schedule.PublishDate, created.Schedule.ArchiveDate, created.Schedule.TimeZone));
            // Saving gave the image an id.
            Assert.NotNull(Assert.Single(created.Avatars).Image.Id);

            // Publishing with an archive date moves the pack to Published and stores 1 January
            // 2031 as its archive date.
            Assert.True(await repository.Publish(new PublishAvatarPacksArgs(new[] { found.Id }, true, new LocalDateTime(2031, 1, 1, 0, 0), Paris)));

            var published = (await repository.Get(found.Id)).Value;

            Assert.Equal((AvatarsPackStatus.Published, new LocalDateTime(2031, 1, 1, 0, 0)), (published.Status, published.Schedule.ArchiveDate));
            // Saving a published pack again keeps it Published.
            Assert.True(await repository.SetStandard(published));
            Assert.Equal(AvatarsPackStatus.Published, (await repository.Get(found.Id)).Value.Status);

            // Archive takes a list of ids and moves the pack to Archived.
            await repository.Archive(new[] { found.Id });

            Assert.Equal(AvatarsPackStatus.Archived, (await repository.Get(found.Id)).Value.Status);
        }

        [Fact]
        public async Task PublishWindowWantsAFutureArchiveTimeInThePacksTimeZone()
        {
            var server = await LogIn();
            var packs = await LoadPacks(server);
            // 10:00 UTC on 1 June 2030 is 12:00 in Paris, which is UTC+2 in summer.
            var clock = new Clock { Now = Instant.FromUtc(2030, 6, 1, 10, 0) };
            // The window is opened for Animals and Cars, both in Europe/Paris, and takes its time
            // zone from them.
            var viewModel = new PublishAvatarsPackViewModel(packs.Take(2).Select(pack => pack.Create()).ToList(), clock, new AvatarsPackRepository(server));
            // RunContinuationsAsynchronously keeps the awaiting code from running inside the Saved
            // event handler.
            var saved = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            viewModel.Saved += isSaved => saved.TrySetResult(isSaved);
            viewModel.IsArchive = true;
            // 11:30 in Paris is already past the clock's 12:00 local, so validation must fail.
            viewModel.ArchiveDate = new DateTime(2030, 6, 1, 11, 30, 0);

            Assert.Equal("Europe/Paris", viewModel.TimeZoneId);
            Assert.False(viewModel.Validate());

            // 12:30 in Paris is after 12:00 local, so the save goes ahead and Saved reports true.
            viewModel.ArchiveDate = new DateTime(2030, 6, 1, 12, 30, 0);
            viewModel.SaveCommand.Execute(null);

            Assert.True(await saved.Task);
        }

        [Fact]
        public async Task UsageStatisticsNameOnlyStandardAvatarsById()
        {
            // Each statistics row goes through StatsItemViewModel.Create, which names it.
            var stats = (await new AvatarsPackRepository(await LogIn()).GetStatistics()).Value.Select(StatsItemViewModel.Create).ToList();

            // Only the standard avatar is shown by its id; the system-type row reads "No avatar"
            // and the custom-type row reads "Custom".
            Assert.Equal(new[] { "a-p1", "No avatar", "Custom" }, stats.Select(item => item.AvatarId));
            // The counts come straight from the seed's setByPlayer, setBySystem and
            // setByAdministrator of the a-p1 row.
            Assert.Equal((5, 2, 1), (stats[0].SourceCounts.Player, stats[0].SourceCounts.System, stats[0].SourceCounts.Admin));
        }
    }
}
