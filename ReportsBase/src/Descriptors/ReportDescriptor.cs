/*
 * An abstract description of a report: its title, list and target types, loading method, filter
 * type and permissions, plus overridable display flags and report and action trees. A folder path
 * can be marked by prefixing a separator token, and RemoveFolderSeparator strips that token again.
 * GetPath joins the explorer name, the default folder and the title into a '>'-separated path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.ReportsBase.Descriptors
{
    public abstract class ReportDescriptor
    {
        private const string FOLDER_SEPARATOR = "_FOLDER_SEPARATOR_";

        public abstract string Title { get; }
        /// <summary>
        /// Defaults to BLViewListBase unless a subclass supplies a more specific list type.
        /// </summary>
        public virtual Type ListType => typeof(BLViewListBase);
        public abstract MethodId LoadingMethodId { get; }
        public abstract Type TargetObjectType { get; }
        public abstract Type FilterReportType { get; }
        public abstract PermissionsInfo PermissionsInfo { get; }

        public string DefaultFolder { get; set; }

        public bool ContainsSeparator { get; set; }

        public virtual bool VisibleFilter => true;

        public virtual bool IsShowAsCard => false;

        public virtual bool FullReloadByChangedObjects => false;

        /// <summary>
        /// Each read returns a fresh empty collection, so additions made through it are lost.
        /// </summary>
        public virtual ICollection<ITreeConfigReportItem> ReportTree => new List<ITreeConfigReportItem>();

        public virtual IList<ITreeConfigActionItem> ActionTree => new List<ITreeConfigActionItem>();

        public virtual Type DefaultActionType => null;

        public virtual Type ReportContexType => null;

        public virtual WebDocPage WebDocPage => null;

        public static string AppendFolderSeparator(string path)
        {
            return FOLDER_SEPARATOR + path;
        }

        /// <summary>
        /// Returns null for null, empty or whitespace input, and returns the path unchanged when
        /// the token is absent. Otherwise it removes every occurrence of the token, not just a
        /// leading one.
        /// </summary>
        public static string RemoveFolderSeparator(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }
            if (!path.Contains(FOLDER_SEPARATOR))
            {
                return path;
            }

            return path.Replace(FOLDER_SEPARATOR, string.Empty);
        }

        /// <summary>
        /// Example: explorer "Players", folder "_FOLDER_SEPARATOR_Stats\Daily" and title "Wins"
        /// give "Players&gt;Stats&gt;Daily&gt;Wins". An empty folder or title adds no '&gt;'
        /// segment.
        /// </summary>
        public string GetPath(string explorerName)
        {
            var pathBuilder = new StringBuilder();
            pathBuilder.Append(explorerName);
            if (!string.IsNullOrEmpty(DefaultFolder))
            {
                pathBuilder.Append('>');
                pathBuilder.Append(RemoveFolderSeparator(DefaultFolder).Replace('\\', '>'));
            }

            if (!string.IsNullOrEmpty(Title))
            {
                pathBuilder.Append('>');
                pathBuilder.Append(Title);
            }

            return pathBuilder.ToString();
        }
    }
}
