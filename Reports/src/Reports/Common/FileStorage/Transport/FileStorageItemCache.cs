/*
 * Caches downloaded file bytes on disk, in a folder per server host under the temp directory, with
 * each file named by the transport's clientFileId. Get and Set build the same path, so bytes
 * written by Set are found by Get for the same host and id. GetItemPath rejects an id that would
 * resolve outside that folder, and both methods then return without touching the disk. Read or
 * write I/O failures are logged and become a null result or a skipped write.
 */
using System;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.TransportLayer;
using System.IO;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage.Transport
{
    public static class FileStorageItemCache
    {
        public static FileStorageItem Get(TFileStorageItem transport, IServer server)
        {
            var serverUri = new Uri(server.Url);
            // Uri.Host leaves out port and path, so servers on one host but different ports share
            // a folder.
            var dir = Path.Combine(Path.GetTempPath(), "SM", serverUri.Host);
            var path = GetItemPath(dir, transport.clientFileId);

            if (path == null || !File.Exists(path))
            {
                return null;
            }

            try
            {
                var bytes = File.ReadAllBytes(path);
                return new FileStorageItem(TLConverterBase.GetBaseGUID(transport.guid), transport.fileName, bytes);
            }
            catch (Exception e)
            {
                MessageHelper.LogGUIError(e);
                return null;
            }
        }

        public static void Set(FileStorageItem item, TFileStorageItem transport, IServer server)
        {
            var serverUri = new Uri(server.Url);
            var dir = Path.Combine(Path.GetTempPath(), "SM", serverUri.Host);
            var path = GetItemPath(dir, transport.clientFileId);

            if (path == null)
            {
                return;
            }

            try
            {
                Directory.CreateDirectory(dir);
                // This overwrites any earlier file with the same id.
                File.WriteAllBytes(path, item.Bytes);
            }
            catch (Exception e)
            {
                MessageHelper.LogGUIError(e);
            }
        }

        private static string GetItemPath(string dir, string clientFileId)
        {
            // The root is normalised to end in exactly one separator. For example, with a folder
            // ".../SM/a" and the id "../ab/x", the path resolves to ".../SM/ab/x". That does not
            // start with ".../SM/a/", so the sibling folder is refused.
            var root = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var path = Path.GetFullPath(Path.Combine(dir, clientFileId));
            // A null result means the id escapes the cache folder.
            return path.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? path : null;
        }
    }
}
