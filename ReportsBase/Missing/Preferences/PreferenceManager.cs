/*
 * Keeps the per-node tree preferences in one binary-serialized dictionary file for each pair of
 * server name and explorer. The single-key calls SaveTreePrefs and ClearTreePrefs load the whole
 * file, change one entry and write the whole dictionary back. GetPath reads Folder on every call,
 * so changing Folder moves all later reads and writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.ReportsBase.Nodes;

namespace Com.Torsatra.ServiceManager.ReportsBase.Preferences
{
    /// <summary>
    /// The saved filters and presets of the report trees, by node key: one file per server name and
    /// explorer under Folder.
    /// </summary>
    public class PreferenceManager
    {
        private PreferenceManager()
        {
        }

        public static PreferenceManager Instance { get; } = new PreferenceManager();

        /// <summary>
        /// The user's settings folder of the program by default.
        /// </summary>
        public string Folder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Torsatra", "ServiceManager");

        /// <summary>
        /// Empty when nothing is saved.
        /// </summary>
        public IDictionary<string, TreeNodeWrapper> LoadTreesPrefs(ServerConnect server, string explorer)
        {
            var path = GetPath(server, explorer);

            // A missing file is not an error: callers get an empty dictionary, and SaveTreePrefs
            // can start from it.
            if (!File.Exists(path))
            {
                return new Dictionary<string, TreeNodeWrapper>();
            }

            using (var stream = File.OpenRead(path))
            {
                // The cast expects what SaveTreesPrefs wrote; an object of another type makes it
                // throw InvalidCastException.
                return (IDictionary<string, TreeNodeWrapper>)new BinaryFormatter().Deserialize(stream);
            }
        }

        public void SaveTreesPrefs(ServerConnect server, string explorer, IDictionary<string, TreeNodeWrapper> prefs)
        {
            var path = GetPath(server, explorer);

            // Creates Folder and its Tree subfolder when absent, since File.Create fails on a
            // missing directory.
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            using (var stream = File.Create(path))
            {
                // Copying into a plain Dictionary means the file always holds the type that
                // LoadTreesPrefs casts back to, whatever IDictionary the caller passes.
                new BinaryFormatter().Serialize(stream, new Dictionary<string, TreeNodeWrapper>(prefs));
            }
        }

        public void DeleteTreePrefs(ServerConnect server, string explorer)
        {
            // File.Delete does nothing when the file does not exist, so deleting twice is
            // harmless.
            File.Delete(GetPath(server, explorer));
        }

        public void SaveTreePrefs(ServerConnect server, string explorer, string key, TreeNodeWrapper pref)
        {
            var prefs = LoadTreesPrefs(server, explorer);

            prefs[key] = pref;
            SaveTreesPrefs(server, explorer, prefs);
        }

        public void ClearTreePrefs(ServerConnect server, string explorer, string key)
        {
            var prefs = LoadTreesPrefs(server, explorer);

            // The file is written back only when the key was there, so clearing an unknown key
            // creates or changes no file.
            if (prefs.Remove(key))
            {
                SaveTreesPrefs(server, explorer, prefs);
            }
        }

        private string GetPath(ServerConnect server, string explorer)
        {
            // Each character that is invalid in a file name becomes '_': on Windows, server
            // "srv:1" and explorer "Main" give "srv_1_Main".
            var name = string.Concat((server.ServerName + "_" + explorer).Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));

            // With the example above, the result is Folder\Tree\srv_1_Main.prefs.
            return Path.Combine(Folder, PreferenceType.Tree.ToString(), name + ".prefs");
        }
    }
}
