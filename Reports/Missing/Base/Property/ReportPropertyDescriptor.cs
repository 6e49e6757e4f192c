/*
 * Describes how one report column turns a row's raw value into what the grid shows. The fluent
 * setup methods each store a delegate or flag and return the same descriptor, so calls can be
 * chained. The grid then calls the read methods with an untyped value and report. Each read method
 * casts the value to T and the report to TReport before calling the stored delegate, so a value of
 * another type throws InvalidCastException there. A later call of the same Has method replaces the
 * earlier formatter, since each field keeps only one delegate.
 */
using System;
using System.Drawing;
using Com.Torsatra.ServiceManager.BaseUI.Property;
using Com.Torsatra.ServiceManager.Reports.Base.Property.Formatters;

namespace Com.Torsatra.ServiceManager.Reports.Base.Property
{
    /// <summary>
    /// How a report column shows a value of type T in a row of type TReport; a value without a
    /// formatter is shown as it is, and a null value is an empty cell no formatter is asked of.
    /// </summary>
    public class ReportPropertyDescriptor<T, TReport> : IReportPropertyDescriptor
        where TReport : BLReportBase
    {
        /// <summary>
        /// Stored with an object result so one field serves every TResult; the overloads below wrap
        /// the caller's delegate so its result is boxed.
        /// </summary>
        private Func<T, TReport, object> valueFormatter;
        private Func<T, TReport, string> descriptionFormatter;
        private Func<T, TReport, Color?> colorFormatter;
        private Func<T, Image> iconFormatter;

        public string ResourceName { get; private set; }

        public string ValueTemplateKey { get; private set; }

        public bool IsHtml { get; private set; }

        public bool IsMemo { get; private set; }

        public bool IsValueDescriptionHtml { get; private set; }

        public bool IsRightIcon { get; private set; }

        public ReportPropertyDescriptor<T, TReport> HasValueFormatter<TResult>(Func<T, TResult> formatter)
        {
            // The report is ignored: the one-argument formatter is wrapped so it fits the
            // two-argument overload.
            return HasValueFormatter<TResult>((value, report) => formatter(value));
        }

        public ReportPropertyDescriptor<T, TReport> HasValueFormatter<TResult>(Func<T, TReport, TResult> formatter)
        {
            // Wrapping is needed because a Func with a value-type result, such as Func<T, TReport,
            // int>, is not convertible to one returning object; the lambda boxes the result
            // instead.
            valueFormatter = (value, report) => formatter(value, report);
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> HasValueFormatter(StringValuePropertyFormatter<T> formatter)
        {
            return HasValueFormatter<string>(formatter.Format);
        }

        public ReportPropertyDescriptor<T, TReport> HasValueFormatter<TFormatter>()
            where TFormatter : StringValuePropertyFormatter<T>, new()
        {
            // Each call builds a new formatter with its parameterless constructor.
            return HasValueFormatter(new TFormatter());
        }

        public ReportPropertyDescriptor<T, TReport> HasValueDescriptionFormatter(Func<T, string> formatter)
        {
            return HasValueDescriptionFormatter((value, report) => formatter(value));
        }

        public ReportPropertyDescriptor<T, TReport> HasValueDescriptionFormatter(Func<T, TReport, string> formatter)
        {
            // Stored as given, since its type already matches the field; passing null clears the
            // description formatter.
            descriptionFormatter = formatter;
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> HasColorFormatter(Func<T, Color?> formatter)
        {
            colorFormatter = (value, report) => formatter(value);
            return this;
        }

        /// <summary>
        /// The text's colour from the whole row; the grid keeps its background (no row gives one).
        /// </summary>
        public ReportPropertyDescriptor<T, TReport> HasColorFormatter(Func<TReport, Color?> formatter, Func<TReport, Color?> backgroundFormatter)
        {
            // A null text formatter clears any colour formatter set before; otherwise the value is
            // ignored and only the row decides the colour.
            colorFormatter = formatter == null ? null : (value, report) => formatter(report);
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> HasIconFormatter(Func<T, Image> formatter)
        {
            iconFormatter = formatter;
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> HasResourceName(string resourceName)
        {
            ResourceName = resourceName;
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> HasValueTemplateKey(string templateKey)
        {
            ValueTemplateKey = templateKey;
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> AsHtml()
        {
            IsHtml = true;
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> AsMemo()
        {
            IsMemo = true;
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> AsValueDescriptionHtml()
        {
            IsValueDescriptionHtml = true;
            return this;
        }

        public ReportPropertyDescriptor<T, TReport> AsRightIcon()
        {
            IsRightIcon = true;
            return this;
        }

        public object FormatValue(object value, object report)
        {
            // A null value or an unset formatter returns the value untouched. For example, 5 with
            // no formatter stays 5, and null is never passed to a formatter.
            return value == null || valueFormatter == null ? value : valueFormatter((T)value, (TReport)report);
        }

        /// <summary>
        /// Reached only through the interface, since it is implemented explicitly; a null value or
        /// no formatter gives no description.
        /// </summary>
        string IObjectPropertyDescriptor.FormatDescription(object value, object report)
        {
            return value == null ? null : descriptionFormatter?.Invoke((T)value, (TReport)report);
        }

        public Color? GetColor(object value, object report)
        {
            return value == null ? null : colorFormatter?.Invoke((T)value, (TReport)report);
        }

        public Image GetIcon(object value)
        {
            // Icons depend on the value alone; no report is passed.
            return value == null ? null : iconFormatter?.Invoke((T)value);
        }
    }

    /// <summary>
    /// Column description of a value type, usable in any report.
    /// </summary>
    public class ReportPropertyDescriptor<T> : ReportPropertyDescriptor<T, BLReportBase>
    {
    }

    /// <summary>
    /// A column description of a report: what the grid asks of it is its IObjectPropertyDescriptor.
    /// </summary>
    public interface IReportPropertyDescriptor : IObjectPropertyDescriptor
    {
    }
}
