/*
 * Keeps the report descriptors of every explorer for each server in one process-wide, lazily
 * created instance, keyed first by explorer id and then by report name. Init checks that the
 * server sent features, initializes them through the injected IFeaturesInitializer and then walks
 * each explorer's report tree taken from the static Reports. InitFeatures instead reads the
 * feature list from an XML string. SetFeaturesInitializer and Reports must be set before Init, and
 * a server must be Reset before it can be initialized again. GetReportNodes and GetSupportNodes
 * read the stored descriptors; GetSupportNodes also filters them by permission.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using Com.Torsatra.ServiceManager.Assembly;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.CommManagers;
using Com.Torsatra.ServiceManager.Config.Settings;
using Com.Torsatra.ServiceManager.General;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.Logging;
using Com.Torsatra.ServiceManager.ReportsBase.Descriptors;
using Com.Torsatra.ServiceManager.ReportsBase.Permissions;

namespace Com.Torsatra.ServiceManager.ReportsBase
{
   public class ConfigurationManager
   {
      private const string SIRIUS_CONFIG_NODE = "SiriusConfig";
      private const string FEATURES_NODE = "features";
      private const char PATH_SEPARATOR = '\\';

      /// <summary>
      /// The instance is created by double-checked locking on mutex; volatile makes sure other
      /// threads see it only after it is fully constructed.
      /// </summary>
      private static volatile ConfigurationManager instance;

      private static readonly object mutex = new object();

      /// <summary>
      /// Maps a server to explorer id, then to report name (ReportDescriptor.ToString()), then to
      /// the descriptor.
      /// </summary>
      private readonly Dictionary<IServer, Dictionary<string, Dictionary<string, ReportDescriptor>>> serversExplorersReportsDictionary;

      private ConfigurationManager()
      {
         serversExplorersReportsDictionary = new Dictionary<IServer, Dictionary<string, Dictionary<string, ReportDescriptor>>>();
      }
      public static ConfigurationManager Instance
      {
         get
         {
            if (instance == null)
            {
               lock (mutex)
               {
                  if (instance == null)
                  {
                     instance = new ConfigurationManager();
                  }
               }
            }

            return instance;
         }
      }
      public static IReports Reports { get; set; }
      private static IFeaturesInitializer featuresInitializer;
      public static void SetFeaturesInitializer(IFeaturesInitializer pFeaturesInitializer)
      {
         featuresInitializer = pFeaturesInitializer;
      }
      /// <summary>
      /// Throws KeyNotFoundException for a server that was never initialized or was reset.
      /// </summary>
      internal IReadOnlyDictionary<string, Dictionary<string, ReportDescriptor>> GetReportNodes(IServer server)
      {
         return serversExplorersReportsDictionary[server];
      }

      /// <summary>
      /// Returns only the reports whose PermissionsInfo passes PermissionsUtils.Check for this
      /// server; an unknown server or explorer id throws.
      /// </summary>
      internal IReadOnlyList<ReportDescriptor> GetSupportNodes(IServer server, string explorerId)
      {
         PerformanceTracer.Instance.Trace(GetType().Name, "GetSupportNodes", "Enter");
         var resultValue = serversExplorersReportsDictionary[server][explorerId].Values.Where(report => PermissionsUtils.Check(report.PermissionsInfo, server)).ToList();

         PerformanceTracer.Instance.Trace(GetType().Name, "GetSupportNodes", "Exit");
         return resultValue;
      }


      /// <summary>
      /// Features that fail to initialize are logged only in test mode. Errors in the report tree
      /// are logged inside AddReport, and this method returns null.
      /// </summary>
      public IReadOnlyList<System.Exception> Init(BLFeaturesConfig config, ServerConnect server)
      {
         PerformanceTracer.Instance.Trace(GetType().Name, "InitReportsTypes", "Enter");

         // A null config or an empty feature list throws before anything is registered for the
         // server.
         if (config == null || !config.Features.Any())
         {
            throw new TorsatraException("Unable to initialize reports. Server features list is empty or not loaded. Server : " + server.ServerName);
         }

         var notInitFeatures = featuresInitializer.InitFeatures(config.Features, server);

         if (notInitFeatures.Any() && ClientSettingsConfig.Instance.IsTestMode)
         {
            Logger.Instance.GetLog(AppConstants.LogName_Main).warning("Unable to initialize feature(s):\n" + BLHelper.GetStringFromList(notInitFeatures));
         }

         var explorers = Reports.Explorers;

         InitReportTypes(explorers.Values.ToList(), server);

         return null;
      }

      /// <summary>
      /// Expects an element named features under SiriusConfig; each child node's inner text becomes
      /// one feature, and comments are skipped. Returns the initializer's result.
      /// </summary>
      public IList<string> InitFeatures(string config, ServerConnect server)
      {
         if (string.IsNullOrWhiteSpace(config))
         {
            throw new TorsatraException("Unable to initialize reports. Server config is empty or not loaded. Server : " + server.ServerName);
         }

         var xmlReaderSettings = new XmlReaderSettings();
         xmlReaderSettings.IgnoreComments = true;
         
         var xmlReader = XmlReader.Create(new StringReader(config), xmlReaderSettings);
         var xmlDocument = new XmlDocument();
         xmlDocument.Load(xmlReader);

         var features = GetXmlElement(xmlDocument, SIRIUS_CONFIG_NODE, FEATURES_NODE).ChildNodes.Cast<XmlNode>().Select(node => new BLFeatureConfigItem(node.InnerText)).ToList();

         return featuresInitializer.InitFeatures(features, server);
      }

      /// <summary>
      /// The server's entry is added before the trees are walked. A server already present throws,
      /// and a duplicate explorer id makes Dictionary.Add throw.
      /// </summary>
      private void InitReportTypes(IReadOnlyList<ExplorerDescriptor> explorers, IServer server)
      {
         if (serversExplorersReportsDictionary.ContainsKey(server))
         {
            throw new TorsatraException("Unable to initialize reports. Old server configuration isn't reset. Server : " + server.ServerName);
         }

         var explorersReportsDictionary = new Dictionary<string, Dictionary<string, ReportDescriptor>>();
         
         serversExplorersReportsDictionary.Add(server, explorersReportsDictionary);

         foreach (var explorer in explorers)
         {
            var reportsDictionary = new Dictionary<string, ReportDescriptor>();
        
            explorersReportsDictionary.Add(explorer.Id, reportsDictionary);
        
            AddReports(reportsDictionary, explorer.ReportTree, string.Empty);
         }

         // Pairs with the Enter trace written in Init.
         PerformanceTracer.Instance.Trace(GetType().Name, "InitReportsTypes", "Exit");
      }

      /// <summary>
      /// A ReportSeparator is not stored; it only flags the next item, and the flag clears after
      /// that item. For example, [A, separator, B, C] marks only B.
      /// </summary>
      private static IReadOnlyList<System.Exception> AddReports(IDictionary<string, ReportDescriptor> reportsDictionary, ICollection<ITreeConfigReportItem> items, string path)
      {
         var containsSeparator = false;

         var errors = new List<System.Exception>();

         foreach (var item in items)
         {
            if (item is ReportSeparator)
            {
               containsSeparator = true;
               
               continue;
            }
            var localErrors = AddReport(item, reportsDictionary, path, containsSeparator);

            errors.AddRange(localErrors);

            containsSeparator = false;
         }

         return errors;
      }
      
      /// <summary>
      /// A folder adds its name to the path, with the separator mark appended when flagged. A
      /// report is stored under its ToString with DefaultFolder set to its parent's path, and its
      /// title extends the path for its children. For example, folder "Sales" holding report
      /// "Daily" gives DefaultFolder "Sales", and Daily's children get "Sales\Daily". A duplicate
      /// name throws a LogicException that is logged and returned here, while reports added before
      /// it stay. An item that is neither a folder nor a report has its children skipped.
      /// </summary>
      private static IReadOnlyList<System.Exception> AddReport(ITreeConfigReportItem reportItem, IDictionary<string, ReportDescriptor> reportsDictionary, string path, bool containsSeparator)
      {
         var errors = new List<System.Exception>();

         try
         {
            var isReportOrFolder = false;

            string nodeName = string.Empty;

            var folder = reportItem as ReportFolder;

            if (folder != null)
            {
               nodeName = folder.Name;

               if (containsSeparator)
               {
                  nodeName = ReportDescriptor.AppendFolderSeparator(nodeName);
               }

               isReportOrFolder = true;
            }

            var report = reportItem as ReportDescriptor;

            if (report != null)
            {
               nodeName = report.Title;

               report.DefaultFolder = path;

               report.ContainsSeparator = containsSeparator;

               var reportName = report.ToString();

               if (reportsDictionary.ContainsKey(reportName))
               {
                  throw new LogicException(string.Format("Report {0} already exists", report));
               }

               reportsDictionary.Add(reportName, report);

               isReportOrFolder = true;
            }

            // path is a local string, so extending it does not change the path its siblings see.
            if (path != string.Empty)
            {
               path += PATH_SEPARATOR;
            }

            path += nodeName;

            var innerTree = reportItem.ReportTree;

            if (isReportOrFolder && innerTree != null && innerTree.Any())
            {
               var localErrors = AddReports(reportsDictionary, innerTree, path);

               errors.AddRange(localErrors);
            }
         }
         catch (LogicException e)
         {
            Logger.Instance.GetLog(AppConstants.LogName_Main).error(e.Message, e);

            errors.Add(e);

            return errors;
         }

         return errors;
      }

      /// <summary>
      /// Removing a server that is not present does nothing; afterwards Init can run again for that
      /// server.
      /// </summary>
      public void Reset(IServer server)
      {
         if (!serversExplorersReportsDictionary.ContainsKey(server))
         {
            return;
         }
         serversExplorersReportsDictionary.Remove(server);
      }


      /// <summary>
      /// The XmlDocument and XmlElement indexers return the first child element with the given
      /// name, or null when there is none.
      /// </summary>
      private static XmlElement GetXmlElement(XmlDocument document, string configNode, string explorerNode)
      {
         return document[configNode][explorerNode];
      }
   }
}
