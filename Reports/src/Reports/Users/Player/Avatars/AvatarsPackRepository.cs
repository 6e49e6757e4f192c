/*
 * Client-side gateway for avatar pack operations, where each method makes one server call through
 * SimplifiedServiceCall.AsyncCallTask with the matching MethodIdCM and this repository's server.
 * Reads pass a converter type, cast results.Objects to it, build business objects, and return an
 * empty result when the call did not load. Most writes report success as results.IsLoaded.
 * Archive, Merge and Delete return the bare task, so callers can only await completion. Guid
 * collections go through TLConverter.PrepareGuidArray.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Find.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Pack.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Predefined.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics;
using Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars.Statistics.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Users.Player.Avatars
{
    public class AvatarsPackRepository : BaseRepository, IAvatarsPackRepository
    {
        public AvatarsPackRepository( IServer server )
            : base( server )
        {
        }

        public async Task<CallResult<AvatarsPack>> Get( BLBaseGUID id )
        {
            var results = await SimplifiedServiceCall.AsyncCallTask( MethodIdCM.GET_AVATARS_PACK_FOR_EDIT, server, new object[]
            {
                id
            }, typeof( AvatarsPackTransportConverter ) );

            // Single throws if a loaded call returns zero or more than one converter. The pack
            // itself is built by awaiting CreateAsync.
            return results.IsLoaded
                ? new CallResult<AvatarsPack>( await results.Objects.Cast<AvatarsPackTransportConverter>().Single().CreateAsync() )
                : CallResult<AvatarsPack>.Empty;
        }

        public async Task<bool> SetStandard( AvatarsPack pack )
        {
            // The pack is converted to its transport form first. SetStandard and SetSystem differ
            // only in the method id.
            var results = await SimplifiedServiceCall.AsyncCallTask( MethodIdCM.SET_STANDARD_AVATARS_PACK, server, new object[]
            {
                pack.ConvertToTransport()
            } );

            return results.IsLoaded;
        }

        public async Task<bool> SetSystem( AvatarsPack pack )
        {
            var results = await SimplifiedServiceCall.AsyncCallTask( MethodIdCM.SET_SYSTEM_AVATARS_PACK, server, new object[]
            {
                pack.ConvertToTransport()
            } );

            return results.IsLoaded;
        }

        public async Task<bool> Publish( PublishAvatarPacksArgs args )
        {
            var results = await SimplifiedServiceCall.AsyncCallTask( MethodIdCM.PUBLISH_AVATARS_PACKS, server, new object[]
            {
                args.ConvertToTransport()
            } );

            return results.IsLoaded;
        }

        /// <summary>
        /// There is no IsLoaded check here, so the caller cannot tell success from failure through
        /// the return value.
        /// </summary>
        public Task Archive( IReadOnlyCollection<BLBaseGUID> ids )
        {
            return SimplifiedServiceCall.AsyncCallTask( MethodIdCM.ARCHIVE_AVATARS_PACKS, server, new object[]
            {
                TLConverter.PrepareGuidArray( ids )
            } );
        }

        public Task Merge( IReadOnlyCollection<BLBaseGUID> ids )
        {
            return SimplifiedServiceCall.AsyncCallTask( MethodIdCM.MERGE_AVATARS_PACK, server, new object[]
            {
                TLConverter.PrepareGuidArray( ids )
            } );
        }

        public Task Delete( IReadOnlyCollection<BLBaseGUID> ids )
        {
            return SimplifiedServiceCall.AsyncCallTask( MethodIdCM.DELETE_AVATARS_PACKS, server, new object[]
            {
                TLConverter.PrepareGuidArray( ids )
            } );
        }

        public async Task<ListCallResult<PredefinedAvatarsSettingsPack>> GetSettings()
        {
            // The call sends no arguments, only the converter type for the results.
            var results = await SimplifiedServiceCall.AsyncCallTask( MethodIdCM.GET_PREDEFINED_AVATARS_SETTINGS, server, typeof( PredefinedAvatarsSettingsTransportConverter ) );

            // Task.WhenAll runs all CreateAsync calls together and keeps the server's order in the
            // resulting array.
            return results.IsLoaded
                ? new ListCallResult<PredefinedAvatarsSettingsPack>( await Task.WhenAll( results.Objects.Cast<PredefinedAvatarsSettingsTransportConverter>().Select( converter => converter.CreateAsync() ) ) )
                : ListCallResult<PredefinedAvatarsSettingsPack>.EmptyList;
        }

        public async Task<bool> SetSettings( IReadOnlyCollection<BLBaseGUID> ids )
        {
            // The ids are wrapped in TSetPredefinedAvatarsSettingsArgs rather than sent as a bare
            // array as Archive does.
            var args = new TSetPredefinedAvatarsSettingsArgs
            {
                packIds = TLConverter.PrepareGuidArray( ids )
            };

            var results = await SimplifiedServiceCall.AsyncCallTask( MethodIdCM.SET_PREDEFINED_AVATARS_SETTINGS, server, new object[]
            {
                args
            } );

            return results.IsLoaded;
        }

        public async Task<ListCallResult<AvatarsPackItem>> Find( string mask, bool onlyPublished, int maxResults )
        {
            var results = await SimplifiedServiceCall.AsyncCallTask( MethodIdCM.GET_AVATARS_PACK_COMBO_CONTENT, server, new object[]
            {
                mask,
                onlyPublished,
                maxResults
            }, typeof( AvatarsPackItemTransportConverter ) );

            // Converters expose Value without awaiting. TotalRecords is passed along with the
            // list, so a caller asking for maxResults 20 can receive 20 items with a total of 135.
            return results.IsLoaded
                ? new ListCallResult<AvatarsPackItem>(
                    results.Objects.Cast<AvatarsPackItemTransportConverter>().Select( converter => converter.Value ).ToList(),
                    results.TotalRecords )
                : ListCallResult<AvatarsPackItem>.EmptyList;
        }

        public async Task<ListCallResult<AvatarUsageStats>> GetStatistics()
        {
            var results = await SimplifiedServiceCall.AsyncCallTask( MethodIdCM.GET_AVATARS_USAGE_STATISTICS, server );

            // No converter type is passed to this call. Results are cast straight to
            // TAvatarUsageStats and converted by the static CreateAsync, which also receives the
            // server.
            return results.IsLoaded
                ? new ListCallResult<AvatarUsageStats>(
                    await Task.WhenAll( results.Objects.Cast<TAvatarUsageStats>().Select( stats => AvatarUsageStatsTransportConverter.CreateAsync( stats, server ) ) ) )
                : ListCallResult<AvatarUsageStats>.EmptyList;
        }
    }
}
