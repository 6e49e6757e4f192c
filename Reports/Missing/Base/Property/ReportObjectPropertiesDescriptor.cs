/*
 * Holds one descriptor per property name of a report row type. A subclass's Configure fills it
 * through WithProperty, SetPropertyDescriptor and the Has flags; GetPropertyDescriptor runs
 * Configure once, on its first call, then answers by name. Names come from member lambdas, so r =>
 * r.Login is stored under "Login".
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Com.Torsatra.ServiceManager.BaseUI.Property;
using Com.Torsatra.ServiceManager.Helpers;
using Com.Torsatra.ServiceManager.ReportsBase;

namespace Com.Torsatra.ServiceManager.Reports.Base.Property
{
    /// <summary>
    /// The column descriptions of one report row type, set up by Configure (on the first look-up
    /// when nobody called it before).
    /// </summary>
    public abstract class ReportObjectPropertiesDescriptor<TReport> : IReportObjectPropertiesDescriptor
        where TReport : BLReportBase
    {
        private readonly Dictionary<string, IReportPropertyDescriptor> properties = new Dictionary<string, IReportPropertyDescriptor>();

        private bool configured;

        public bool DoNotCollapseRow { get; private set; }

        public bool HighlightEvenBand { get; private set; }

        protected static TimeZoneManager TimeZoneManager
        {
            get { return TimeZoneManager.Instance; }
        }

        public abstract void Configure();

        /// <summary>
        /// The description of the named property, or null when it has none.
        /// </summary>
        public IReportPropertyDescriptor GetPropertyDescriptor(string propertyName)
        {
            if (!configured)
            {
                // The flag is set before Configure runs, so a look-up made from inside Configure
                // does not start it again.
                configured = true;
                Configure();
            }

            properties.TryGetValue(propertyName, out var descriptor);
            return descriptor;
        }

        IObjectPropertyDescriptor IObjectPropertiesDescriptor.GetObjectPropertyDescriptor(string propertyName)
        {
            return GetPropertyDescriptor(propertyName);
        }

        protected static DateTime GetLocalDateTime(DateTime utc)
        {
            return TimeZoneManager.GetLocal(utc);
        }

        protected ReportPropertyDescriptor<TProperty, TReport> WithProperty<TProperty>(Expression<Func<TReport, TProperty>> property)
        {
            var name = GetName(property);

            // A repeated call for the same name returns the descriptor made before, so settings
            // add up; an entry of another type, such as one stored by SetPropertyDescriptor with
            // BLReportBase as row type, is replaced by a new one.
            if (!(properties.TryGetValue(name, out var descriptor) && descriptor is ReportPropertyDescriptor<TProperty, TReport> typed))
            {
                properties[name] = typed = new ReportPropertyDescriptor<TProperty, TReport>();
            }

            return typed;
        }

        protected void SetPropertyDescriptor<TProperty>(Expression<Func<TReport, TProperty>> property, ReportPropertyDescriptor<TProperty, BLReportBase> descriptor)
        {
            // Replaces any descriptor the name had, including one built by WithProperty.
            properties[GetName(property)] = descriptor;
        }

        protected void HasDoNotCollapseRow()
        {
            DoNotCollapseRow = true;
        }

        protected void HasHighlightEvenBand()
        {
            HighlightEvenBand = true;
        }

        private static string GetName(LambdaExpression property)
        {
            // Only the last member counts, so r => r.Player.Login gives "Login"; a body that is no
            // member access throws InvalidCastException.
            return ((MemberExpression)property.Body).Member.Name;
        }
    }
}
