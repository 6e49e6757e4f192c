/*
 * Converts game-client appearance settings between transport objects (T types) and business-logic
 * objects (BL types), in both directions. The public Create and CreateAsync extensions each turn
 * one transport section into its BL counterpart. When that section is null, they return a default
 * BL object instead. The async ones hand tag lists to TagsTransportConverter along with the
 * server, starting several conversions before awaiting them together. The reverse path begins at
 * the public ConvertToTransport for the whole appearance, which reads the appearance types from a
 * SessionContext and passes them to private per-section converters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesFilterAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.GamesInListHighlighting;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.HighlightWindfallTiles;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.MyGamesHighlighting;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.OtherAppearance;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.TournamentStatusColoring;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport
{
    public static class TransportConverter
    {
        /// <summary>
        /// A null transport yields the default built from clientTypes alone. Enabled goes to the
        /// constructor and is also set in the initializer, which runs after the constructor, so the
        /// property always ends equal to transport.enabled.
        /// </summary>
        public static BLGameClientMyGamesHighlighting Create( this TGameClientMyGamesHighlighting transport, BLGameClientAppearanceTypes clientTypes )
        {
            if( transport == null )
                return new BLGameClientMyGamesHighlighting( clientTypes );

            // Not materialized here: CreateTextFormat runs for each format only when the sequence
            // is enumerated, and again on every enumeration.
            var formats = transport.formats.Select( CreateTextFormat );

            return new BLGameClientMyGamesHighlighting( transport.enabled, formats, clientTypes ){Enabled = transport.enabled};
        }

        /// <summary>
        /// A null transport yields an empty highlighting object. Otherwise the custom tags, table
        /// attributes and tournament attributes are converted into one tag list.
        /// </summary>
        public static async Task<BLGameClientGamesInListHighlighting> CreateAsync( this TGameClientGamesInListHighlighting transport, IServer server )
        {
            if( transport == null )
                return new BLGameClientGamesInListHighlighting()
                {
                };
            
            // All three conversions are started before any await, so they run concurrently. Each
            // is given its own TagType, so rows keep their category after merging.
            var tagsTask = TagsTransportConverter.CreateRowsAsync( transport.customTags, TagType.CustomTag, server );
            var attributesTask = TagsTransportConverter.CreateRowsAsync( transport.tableAttributes, TagType.TableAttribute, server );
            var tournamentAttributesTask = TagsTransportConverter.CreateRowsAsync( transport.tournamentAttributes, TagType.TournamentAttribute, server );
            
            // Task.WhenAll returns results in the order the tasks were passed, not the order they
            // finished. The flattened list is therefore custom tags, then table attributes, then
            // tournament attributes. If any task faults, the await rethrows and nothing is built.
            var tags = ( await Task.WhenAll( tagsTask, attributesTask, tournamentAttributesTask ) )
                       .SelectMany( row => row ).ToList();

            return new BLGameClientGamesInListHighlighting( transport.enabled, tags );
        }

        /// <summary>
        /// Unlike the other sections, a missing statuses array is tolerated here and gives an empty
        /// coloring list. Each status becomes a tag appearance of TagType.Status.
        /// </summary>
        public static BLGameClientTournamentStatusColoring Create( this TGameClientTournamentStatusColoring transport )
        {
            if( transport == null )
                return new BLGameClientTournamentStatusColoring();

            var coloring = transport.statuses != null ? transport.statuses.Select( appearance => appearance.CreateTagAppearance( TagType.Status ) ).ToList() : new List<BLTagAppearance>();
            return new BLGameClientTournamentStatusColoring( transport.enabled, coloring );
        }

        /// <summary>
        /// Same pattern as the games-in-list conversion, but with two categories via
        /// CreateTagsAsync. The merged list holds table attributes first, then tournament
        /// attributes.
        /// </summary>
        public static async Task<BLGameClientGamesFilterAppearance> CreateAsync( this TGameClientGamesFilterAppearance transport, IServer server )
        {
            if( transport == null )
                return new BLGameClientGamesFilterAppearance();

            var viewModelTableAttributesTask = TagsTransportConverter.CreateTagsAsync( transport.tableAttributes, TagType.TableAttribute, server );
            var viewModelTournamentAttributesTask = TagsTransportConverter.CreateTagsAsync( transport.tournamentAttributes, TagType.TournamentAttribute, server );

            var result = ( await Task.WhenAll( viewModelTableAttributesTask, viewModelTournamentAttributesTask ) )
                       .SelectMany( tag => tag )
                       .ToList();

            return new BLGameClientGamesFilterAppearance( transport.enabled, result );
        }

        /// <summary>
        /// The constants are used only when the transport is null, supplying PlayersChoice as the
        /// default levels visibility.
        /// </summary>
        public static BLGameClientOtherAppearance Create( this TGameClientOtherAppearance transport, BLConstants constants )
        {
            if( transport == null )
                return new BLGameClientOtherAppearance( constants.LevelsVisibility.PlayersChoice );

            // The transport levelsVisibilty value is turned into its BL form with GetBaseGUID.
            var levelsVisibilty = transport.levelsVisibilty.GetBaseGUID();
            return new BLGameClientOtherAppearance( transport.enabled, levelsVisibilty );
        }

        /// <summary>
        /// Tags here are converted against the client appearance types rather than a TagType. A
        /// null transport gives the default highlighting.
        /// </summary>
        public static async Task<BLGameClientWindfallTilesHighlighting> CreateAsync( this TGameClientTileImagesHighlighting transport,
                                                                                     BLGameClientAppearanceTypes clientTypes, IServer server )
        {
            if( transport == null )
                return new BLGameClientWindfallTilesHighlighting();

            var tags = await TagsTransportConverter.CreateTagsAsync( transport.tags, clientTypes, server );

            return new BLGameClientWindfallTilesHighlighting( transport.enabled, tags );
        }

        /// <summary>
        /// Public so it can be used as a method group by Create above. The transport client type is
        /// turned into its BL form with GetBaseGUID; color, weight and background color are copied
        /// unchanged.
        /// </summary>
        public static BLGameClientTextFormat CreateTextFormat( this TGameClientTextFormat transport )
        {
            return new BLGameClientTextFormat( transport.clientType.GetBaseGUID(), transport.color, transport.weight, transport.backgroundColor );
        }

        /// <summary>
        /// A new SessionContext is created on each call to read the appearance types. Those types
        /// go only to the games-in-list and tile-image converters, which need them to convert tags.
        /// The face value is copied as is.
        /// </summary>
        public static TGameClientAppearance ConvertToTransport( this BLGameClientAppearance appearance, IServer server )
        {
            var types = new SessionContext( server ).Constants.GameClientAppearanceTypes;
            return new TGameClientAppearance
            {
                face = appearance.Face,
                myGamesHighlighting = appearance.MyGamesHighlighting.ConvertToTransport(),
                gamesInListHighlighting = appearance.GamesInListHighlighting.ConvertToTransport( types ),
                tournamentStatusColoring = appearance.TournamentStatusColoring.ConvertToTransport(),
                gamesFilterAppearance = appearance.GamesFilterAppearance.ConvertToTransport(),
                otherAppearanceSettings = appearance.OtherAppearance.ConvertToTransport(),
                tileImageHighlighting = appearance.WindfallTilesHighlighting.ConvertToTransport( types )
            };
        }

        /// <summary>
        /// The formats array always has exactly two entries, desktop first and mobile second.
        /// </summary>
        private static TGameClientMyGamesHighlighting ConvertToTransport( this BLGameClientMyGamesHighlighting highlighting )
        {
            var transport = new TGameClientMyGamesHighlighting
            {
                enabled = highlighting.Enabled,
                formats = new[] { highlighting.DesktopFormat.ConvertToTransport(), highlighting.MobileFormat.ConvertToTransport() }
            };
            return transport;
        }

        /// <summary>
        /// ClientType goes through PrepareGuid to get its transport form; the other fields are
        /// copied directly.
        /// </summary>
        private static TGameClientTextFormat ConvertToTransport( this BLGameClientTextFormat format )
        {
            return new TGameClientTextFormat
            {
                color = format.Color,
                weight = format.Weight,
                backgroundColor = format.BackgroundColor,
                clientType = format.ClientType.PrepareGuid()
            };
        }

        /// <summary>
        /// The single combined Tags collection is passed three times, once per TagType. This yields
        /// the three separate arrays that CreateAsync merges on the way in.
        /// </summary>
        private static TGameClientGamesInListHighlighting ConvertToTransport( this BLGameClientGamesInListHighlighting highlighting, BLGameClientAppearanceTypes clientTypes )
        {
            var transport = new TGameClientGamesInListHighlighting
            {
                enabled = highlighting.Enabled,
                customTags = TagsTransportConverter.ConvertToTransport( highlighting.Tags, TagType.CustomTag, clientTypes ),
                tableAttributes = TagsTransportConverter.ConvertToTransport( highlighting.Tags, TagType.TableAttribute, clientTypes ),
                tournamentAttributes = TagsTransportConverter.ConvertToTransport( highlighting.Tags, TagType.TournamentAttribute, clientTypes )
            };
            return transport;
        }

        /// <summary>
        /// Each status is converted one by one through TagsTransportConverter, keeping the order of
        /// coloring.Statuses.
        /// </summary>
        private static TGameClientTournamentStatusColoring ConvertToTransport( this BLGameClientTournamentStatusColoring coloring )
        {
            var transport = new TGameClientTournamentStatusColoring
            {
                enabled = coloring.Enabled,
                statuses = coloring.Statuses.Select( TagsTransportConverter.ConvertToTransport ).ToArray()
            };
            return transport;
        }

        /// <summary>
        /// The combined Tags are split into table-attribute and tournament-attribute arrays by
        /// TagType. Unlike the games-in-list conversion, no client types are involved.
        /// </summary>
        private static TGameClientGamesFilterAppearance ConvertToTransport( this BLGameClientGamesFilterAppearance appearance )
        {
            var transport = new TGameClientGamesFilterAppearance
            {
                enabled = appearance.Enabled,
                tableAttributes = TagsTransportConverter.ConvertToTransport( appearance.Tags, TagType.TableAttribute ),
                tournamentAttributes = TagsTransportConverter.ConvertToTransport( appearance.Tags, TagType.TournamentAttribute )
            };

            return transport;
        }

        /// <summary>
        /// Only the enabled flag and the levels visibility id, converted with PrepareGuid, are
        /// written.
        /// </summary>
        private static TGameClientOtherAppearance ConvertToTransport( this BLGameClientOtherAppearance appearance )
        {
            var transport = new TGameClientOtherAppearance()
            {
                enabled = appearance.Enabled,
                levelsVisibilty = appearance.LevelsVisibility.PrepareGuid(),
            };
            return transport;
        }

        /// <summary>
        /// Each BL tag may produce several transport entries for the given client types. SelectMany
        /// flattens them into one array in tag order.
        /// </summary>
        private static TGameClientTileImagesHighlighting ConvertToTransport( this BLGameClientWindfallTilesHighlighting highlighting, BLGameClientAppearanceTypes clientTypes )
        {
            var transport = new TGameClientTileImagesHighlighting
            {
                enabled = highlighting.Enabled,
                tags = highlighting.Tags.SelectMany( tags => tags.ConvertToTransport( clientTypes ) ).ToArray()
            };
            return transport;
        }
    }
}
