using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions.Parser;
using Com.Torsatra.ServiceManager.Utils;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions
{
    /// <summary>
    /// The values the conditions' fields can take; no code here offers them.
    /// </summary>
    class ConditionsData
    {
    }

    /// <summary>
    /// A field the conditions can test, shown by its caption.
    /// </summary>
    class BLConditionObject
    {
        public BLConditionObject(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; }
    }

    /// <summary>
    /// Conditions as readable text: each field ([name]) by its caption, each further line after
    /// the indent.
    /// </summary>
    class ConditionsDescription
    {
        private readonly IDictionary<string, BLConditionObject> config;

        public ConditionsDescription(IDictionary<string, BLConditionObject> config, ConditionsData conditionsData)
        {
            this.config = config;
        }

        public string GetDescription(string conditions, string indent)
        {
            return ConditionsUtils.Fields.Replace(conditions, match => config.TryGetValue(match.Groups[1].Value, out var field) ? field.Caption : match.Groups[1].Value)
                .Replace("\n", "\n" + indent);
        }
    }

    /// <summary>
    /// Edits conditions as text, the fields named in brackets ([name]); only the fields of the
    /// rule editor's config are accepted.
    /// </summary>
    class XtraConditionsControl : FilterControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true };
        private readonly ErrorProvider errorProvider = new ErrorProvider();
        private IDictionary<string, BLConditionObject> config = new Dictionary<string, BLConditionObject>();

        public XtraConditionsControl()
        {
            Controls.Add(textBox);
        }

        public void Init(ConditionsData conditionsData, IDictionary<string, BLConditionObject> config)
        {
            this.config = config;
        }

        public void SetConditions(string conditions)
        {
            textBox.Text = conditions;
            errorProvider.SetError(textBox, null);
        }

        /// <summary>
        /// False, with the unknown fields marked, when the text names a field the config lacks.
        /// </summary>
        public bool GetConditions(out string conditions)
        {
            conditions = ConditionsUtils.Format(textBox.Text);
            var unknown = ConditionsUtils.Fields.Matches(textBox.Text).Cast<Match>().Select(match => match.Groups[1].Value).Where(name => !config.ContainsKey(name)).ToList();
            errorProvider.SetError(textBox, unknown.Count == 0 ? null : "Unknown fields: " + string.Join(", ", unknown));
            return unknown.Count == 0;
        }
    }
}

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions.Parser
{
    static class ConditionsUtils
    {
        public static readonly Regex Fields = new Regex(@"\[([^\]]*)\]");

        /// <summary>
        /// The conditions trimmed, with Windows line ends; blank conditions are null.
        /// </summary>
        public static string Format(string conditions)
        {
            return string.IsNullOrWhiteSpace(conditions) ? null : StringUtils.ReplaceEndsOfLines(conditions.Trim());
        }
    }
}
