/*
 * Converts tag and tile-image appearance data between transport objects and business-logic or row
 * objects, in both directions. Importing builds business-logic objects and loads each icon or
 * image through the server's file storage asynchronously. Per-client transport entries are grouped
 * by tag into one row that holds both desktop and mobile settings. Exporting splits each row back
 * into one desktop and one mobile transport entry, with client types written as GUIDs. The
 * importing methods return an empty result for a null collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.View;
using Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Transport;
using Com.Torsatra.ServiceManager.TransportLayer;

using BLGameClientAppearanceTypes = Com.Torsatra.ServiceManager.Reports.Common.ServerConstants.BLGameClientAppearanceTypes;


namespace Com.Torsatra.ServiceManager.Reports.Reports.Games.ClubGames.Common.GameClientsAppearance.Tags.Transport
{
    public static class TagsTransportConverter
    {
        #region importing

        /// <summary>
        /// The tag type comes from the caller, not from the transport. The tag name and the text
        /// format built by CreateTextFormat come from the transport.
        /// </summary>
        public static BLTagAppearance CreateTagAppearance(this TTagAppearance transport, TagType type)
        {
            BLGameClientTextFormat textFormat = transport.CreateTextFormat();
            return new BLTagAppearance(type, transport.tag, textFormat);
        }

        /// <summary>
        /// Task.WhenAll starts every icon load at once and keeps the input order in the result. If
        /// any load fails, awaiting it throws.
        /// </summary>
        public static async Task<IEnumerable<BLTagAppearanceWithIcon>> CreateTagsAsync(this IEnumerable<TTagAppearanceWithIcon> transport, TagType type, IServer server) =>
            transport == null
                ? Enumerable.Empty<BLTagAppearanceWithIcon>()
                : await Task.WhenAll(transport.Select(tag => tag.CreateAsync(type, server)));

        /// <summary>
        /// The appearance is built before the icon is awaited from file storage. The result keeps
        /// only the icon's raw bytes, not the storage item.
        /// </summary>
        private static async Task<BLTagAppearanceWithIcon> CreateAsync(this TTagAppearanceWithIcon transport, TagType type,
            IServer server)
        {
            var appearance = transport.CreateTagAppearance(type);
            FileStorageItem file = await transport.icon.CreateAsync(server);
            return new BLTagAppearanceWithIcon(file.Bytes, appearance);
        }

        /// <summary>
        /// Each distinct tag becomes one row. In a group, an entry whose client-type GUID equals
        /// the desktop client sets the desktop image, one equal to the mobile client sets the
        /// mobile image, and any other client type is skipped. A later entry for the same side
        /// overwrites an earlier one. For example, entries (A, desktop), (A, mobile), (B, desktop)
        /// give two rows: A with both images, and B with only a desktop image.
        /// </summary>
        public static async Task<List<TileImagesRow>> CreateTagsAsync(this TTileImageAppearance[] transport, BLGameClientAppearanceTypes clientTypes, IServer server)
        {
            var rows = new List<TileImagesRow>();

            if (transport == null)
            {
                return rows;
            }

            // GroupBy keeps tags in the order they first appear, so the rows follow the input
            // order.
            var groupedByClientType = transport.GroupBy(group => group.tag);

            foreach (var g in groupedByClientType)
            {
                var tagGroupByClientType = new TileImagesRow(g.Key);

                foreach (var i in g)
                {
                    BLBaseGUID clientGuid = i.clientType.GetBaseGUID();

                    if (clientGuid.Equals(clientTypes.DesktopClient))
                    {
                        // Images are awaited one at a time inside the loop, not in parallel.
                        tagGroupByClientType.DesktopIconData = (await i.image.CreateAsync(server)).Bytes;
                    }
                    else if (clientGuid.Equals(clientTypes.MobileClient))
                    {
                        tagGroupByClientType.MobileIconData = (await i.image.CreateAsync(server)).Bytes;
                    }
                }

                rows.Add(tagGroupByClientType);
            }

            return rows;
        }

        /// <summary>
        /// Uses the same grouping by tag as the tile-image import, but each entry is fully
        /// converted through CreateAsync and its client type is compared afterwards. The
        /// client-type constants come from a new SessionContext rather than from a parameter.
        /// </summary>
        public static async Task<List<ClientsTagAppearanceRow>> CreateRowsAsync(this TTagAppearanceWithIcon[] transport, TagType type, IServer server)
        {
            var rows = new List<ClientsTagAppearanceRow>();

            if (transport == null)
            {
                return rows;
            }
            
            var sessionContext = new SessionContext(server);
            var clientTypes = sessionContext.Constants.GameClientAppearanceTypes;
            
            var groupedByClientType = transport.GroupBy(group => group.tag);

            foreach (var g in groupedByClientType)
            {
                // Every row receives the caller's tag type and the group's tag.
                var tagGroupByClientType = new ClientsTagAppearanceRow(type)
                {
                    Tag = g.Key
                };
                
                foreach (var i in g)
                {
                    var tagItem = await i.CreateAsync(type, server);

                    // These are two separate checks rather than else-if. An entry matching neither
                    // client type leaves the row's settings unchanged.
                    if (Equals(tagItem.ClientType, clientTypes.DesktopClient))
                    {
                        tagGroupByClientType.SetDesktopFormatting(tagItem);                        
                    }
                    if (Equals(tagItem.ClientType, clientTypes.MobileClient))
                    {
                        tagGroupByClientType.SetMobileFormatting(tagItem);
                    }
                }

                rows.Add(tagGroupByClientType);
            }

            return rows;
        }

        #endregion

        #region exporting

        /// <summary>
        /// Only rows of the requested type are exported, and each yields two entries, desktop
        /// first. So three matching rows give an array of six.
        /// </summary>
        public static TTagAppearanceWithIcon[] ConvertToTransport(this IEnumerable<ClientsTagAppearanceRow> rows,
            TagType type, BLGameClientAppearanceTypes clientTypes) =>
            rows.Where(row => row.Type == type)
                .SelectMany(row => row.ConvertToTransport(clientTypes))
                .ToArray();

        /// <summary>
        /// This is a lazy iterator: nothing is built until the caller enumerates it. Both entries
        /// are yielded whatever icon data the row holds.
        /// </summary>
        private static IEnumerable<TTagAppearanceWithIcon> ConvertToTransport(this ClientsTagAppearanceRow row, BLGameClientAppearanceTypes clientTypes)
        {
            yield return new TTagAppearanceWithIcon
            {
                color = row.DesktopColor,
                weight = row.DesktopWeight,
                backgroundColor = row.DesktopBackgroundColor,
                clientType = clientTypes.DesktopClient.PrepareGuid(),
                icon = new FileStorageItem(row.DesktopIconData).ConvertToTransport(),
                tag = row.Tag
            };

            yield return new TTagAppearanceWithIcon
            {
                color = row.MobileColor,
                weight = row.MobileWeight,
                backgroundColor = row.MobileBackgroundColor,
                clientType = clientTypes.MobileClient.PrepareGuid(),
                icon = new FileStorageItem(row.MobileIconData).ConvertToTransport(),
                tag = row.Tag
            };
        }

        /// <summary>
        /// Carries no icon; the client type is converted with PrepareGuid.
        /// </summary>
        public static TTagAppearance ConvertToTransport(this BLTagAppearance appearance) =>
            new TTagAppearance
            {
                tag = appearance.Tag,
                color = appearance.Color,
                weight = appearance.Weight,
                backgroundColor = appearance.BackgroundColor,
                clientType = appearance.ClientType.PrepareGuid()
            };

        /// <summary>
        /// Keeps only tags of the given type, one transport entry per tag, in input order.
        /// </summary>
        public static TTagAppearanceWithIcon[] ConvertToTransport(this IEnumerable<BLTagAppearanceWithIcon> tags,
            TagType type) =>
            tags.Where(tag => tag.Type == type)
                .Select(ConvertToTransport)
                .ToArray();

        private static TTagAppearanceWithIcon ConvertToTransport(this BLTagAppearanceWithIcon appearance) =>
            new TTagAppearanceWithIcon
            {
                icon = new FileStorageItem(appearance.IconData).ConvertToTransport(),
                tag = appearance.Tag,
                color = appearance.Color,
                weight = appearance.Weight,
                backgroundColor = appearance.BackgroundColor,
                clientType = appearance.ClientType.PrepareGuid(),
            };

        /// <summary>
        /// Yields a desktop entry and then a mobile entry for each row. Like the tag-row export, it
        /// runs lazily when enumerated.
        /// </summary>
        public static IEnumerable<TTileImageAppearance> ConvertToTransport(this TileImagesRow row, BLGameClientAppearanceTypes clientTypes)
        {
            yield return new TTileImageAppearance
            {
                clientType = clientTypes.DesktopClient.PrepareGuid(),
                image = new FileStorageItem(row.DesktopIconData).ConvertToTransport(),
                tag = row.Tag
            };
            
            yield return new TTileImageAppearance
            {
                clientType = clientTypes.MobileClient.PrepareGuid(),
                image = new FileStorageItem(row.MobileIconData).ConvertToTransport(),
                tag = row.Tag
            };
        }
        #endregion
    }
}
