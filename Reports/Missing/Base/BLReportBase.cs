using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Registrators;
using Com.Torsatra.ServiceManager.Reports.Common;
using Com.Torsatra.ServiceManager.Reports.Common.ServerConstants;
using Com.Torsatra.ServiceManager.TransportLayer;

namespace Com.Torsatra.ServiceManager.Reports.Base
{
    /// <summary>
    /// Row of a report: a business object with its caption, its column order and the session data
    /// of its server.
    /// </summary>
    public abstract class BLReportBase : BLBase
    {
        protected BLReportBase()
        {
        }

        protected BLReportBase(IServer server)
            : base(server)
        {
        }

        protected BLReportBase(TBaseObject transport, IServer server)
            : base(transport, server)
        {
        }

        [Browsable(false)]
        public BLSessionData SessionData
        {
            get { return SessionDataCache.Instance[Server]; }
        }

        [Browsable(false)]
        public BLConstants Constants
        {
            get { return SessionData.Constants; }
        }

        [Browsable(false)]
        public ServerFormatProvider ServerFormatProvider
        {
            get { return SessionData.ServerFormatProvider; }
        }

        /// <summary>
        /// Name of the property whose link a double click opens; null opens the row itself.
        /// </summary>
        [Browsable(false)]
        public virtual string DefaultExplorer
        {
            get { return null; }
        }

        public abstract string GetCaption();

        /// <summary>
        /// Names of the properties shown, in column order.
        /// </summary>
        public abstract string[] GetOrderProperties();

        /// <summary>
        /// The columns of a row type in its order (every property when it names none) but those
        /// whose features are off for the server; null for a type that is no report row.
        /// </summary>
        public static IReadOnlyList<string> GetShownProperties(Type rowType, IServer server)
        {
            if (!typeof(BLReportBase).IsAssignableFrom(rowType) || rowType.IsAbstract)
            {
                return null;
            }

            // The order is the type's: a row made without its constructor gives it.
            var order = ((BLReportBase)FormatterServices.GetUninitializedObject(rowType)).GetOrderProperties();
            var properties = rowType.GetProperties().ToLookup(property => property.Name);

            return (order.Length > 0 ? order : properties.Select(property => property.Key))
                .Where(name => server == null || properties[name].All(property => property.GetCustomAttributes<Feature>(true).All(feature => FeatureManager.Instance.HasFeature(feature, server))))
                .ToList();
        }
    }
}
