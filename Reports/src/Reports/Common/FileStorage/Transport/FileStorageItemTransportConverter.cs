/*
 * Converts transport file-storage records to ImageData or FileStorageItem and back. ToImageData
 * builds the download URL from the server URL and clientFileId. CreateAsync first asks
 * FileStorageItemCache for the item and otherwise downloads that same URL with the shared
 * HttpClient. It caches the bytes after a successful download. ConvertToTransport goes the other
 * way, sending either a guid reference to an existing file or raw bytes.
 */
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.TransportLayer;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport
{
    public static class FileStorageItemTransportConverter
    {
        /// <summary>
        /// One HttpClient for every server, kept for the process lifetime; each download gives the
        /// server's full address.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        public static ImageData ToImageData(this TFileStorageItem transport, IServer server)
        {
            if (transport == null)
            {
                return ImageData.Empty;
            }

            return new ImageData(server.Url + "/storage/" + transport.clientFileId);
        }

        public static async Task<FileStorageItem> CreateAsync(this TFileStorageItem transport, IServer server)
        {
            if (transport == null)
            {
                // A null transport gives an empty item with no id, name or bytes, rather than
                // null.
                return new FileStorageItem(null);
            }

            var cachedItem = FileStorageItemCache.Get(transport, server);

            if (cachedItem != null)
            {
                return cachedItem;
            }

            var id = TLConverterBase.GetBaseGUID(transport.guid);
            var name = transport.fileName;
            // The image URL's address, so any path in the server URL is kept as is.
            var uri = transport.ToImageData(server).Url;

            try
            {
                // GetByteArrayAsync throws HttpRequestException on a non-success status, which is
                // caught below.
                var bytes = await client.GetByteArrayAsync(uri);
                var result = new FileStorageItem(id, name, bytes);

                FileStorageItemCache.Set(result, transport, server);

                return result;
            }
            catch (Exception e)
            {
                Helpers.MessageHelper.LogGUIError(uri, e);
            }

            // A failed download returns the id and name with null Bytes. Nothing is cached in that
            // case, so the next call tries the download again.
            return new FileStorageItem(id, name, null);
        }

        public static TFileStorageItem ConvertToTransport(this FileStorageItem item)
        {
            // Id takes precedence: an item with both an id and bytes sends only the guid and name.
            if (item.Id != null)
            {
                return new TFileStorageItem
                {
                    guid = item.Id.PrepareGuid(),
                    fileName = item.Name,
                };
            }
            else if (item.Bytes != null)
            {
                return new TFileStorageItem
                {
                    fileName = item.Name,
                    bytes = item.Bytes,
                };
            }

            // An item with neither id nor bytes has nothing to send, so it maps to null.
            return null;
        }
    }
}
