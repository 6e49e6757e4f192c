using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Com.Torsatra.ServiceManager.BizLogic;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions.Parser;
using Com.Torsatra.ServiceManager.Reports.Reports.Common.Rules;
using Com.Torsatra.ServiceManager.Utils;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions
{
    /// <summary>
    /// The values the conditions' fields can take: a field with a list of values (id: caption) is
    /// compared with one of them; any other field with what is written.
    /// </summary>
    class ConditionsData
    {
        public ConditionsData()
            : this(new Dictionary<string, IReadOnlyDictionary<BLBaseGUID, string>>())
        {
        }

        public ConditionsData(IReadOnlyDictionary<string, IReadOnlyDictionary<BLBaseGUID, string>> lookupValues)
        {
            LookupValues = lookupValues;
        }

        public IReadOnlyDictionary<string, IReadOnlyDictionary<BLBaseGUID, string>> LookupValues { get; }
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
    /// Edits conditions as text (the criteria), the fields named in brackets ([name]); only the
    /// fields of the rule editor's config are accepted, a field with values of the conditions data
    /// is compared with their captions.
    /// </summary>
    class XtraConditionsControl : FilterControl, IConditionsControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true };
        private readonly ErrorProvider errorProvider = new ErrorProvider();
        private IDictionary<string, BLConditionObject> config = new Dictionary<string, BLConditionObject>();
        private ConditionsData conditionsData = new ConditionsData();

        public XtraConditionsControl()
        {
            Controls.Add(textBox);
        }

        public void Init(ConditionsData conditionsData, IDictionary<string, BLConditionObject> config)
        {
            this.conditionsData = conditionsData;
            this.config = config;
        }

        public bool IsEmpty => ConditionsUtils.Format(textBox.Text) == null;

        public new CriteriaOperator FilterCriteria
        {
            get { return CriteriaOperator.Parse(ConditionsUtils.Format(textBox.Text)); }
            set { SetConditions(value?.ToString()); }
        }

        public FilterColumnClauseClass GetFilterColumnClauseClass(string columnName)
        {
            return conditionsData.LookupValues.ContainsKey(columnName) ? FilterColumnClauseClass.Lookup : FilterColumnClauseClass.Generic;
        }

        /// <summary>
        /// The value of a field with values is the id of the caption written (null when none has it).
        /// </summary>
        public ICallArgument GetRuleColumnValue(string columnName, string value)
        {
            return new CallArgument(columnName, conditionsData.LookupValues.TryGetValue(columnName, out var values)
                ? values.FirstOrDefault(pair => pair.Value == value).Key : (object)value);
        }

        /// <summary>
        /// The rule's values as written here: a field's value id by its caption; an id the field
        /// does not offer is an error.
        /// </summary>
        public List<object> GetControlColumnValues(string columnName, IEnumerable<ICallArgument> values, List<string> errors)
        {
            if (!conditionsData.LookupValues.TryGetValue(columnName, out var lookup))
            {
                return values.Select(value => value.Value).ToList();
            }

            var result = new List<object>();
            foreach (var value in values)
            {
                if (value.Value is BLBaseGUID id && lookup.TryGetValue(id, out var caption))
                {
                    result.Add(caption);
                }
                else
                {
                    errors.Add($"{(config.TryGetValue(columnName, out var field) ? field.Caption : columnName)}: unknown value {value.Value}");
                }
            }
            return result;
        }

        /// <summary>
        /// Marks the fields the config lacks.
        /// </summary>
        public new void Update()
        {
            var unknown = ConditionsUtils.Fields.Matches(textBox.Text).Cast<Match>().Select(match => match.Groups[1].Value).Where(name => !config.ContainsKey(name)).ToList();
            errorProvider.SetError(textBox, unknown.Count == 0 ? null : "Unknown fields: " + string.Join(", ", unknown));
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
            conditions = FilterCriteria?.ToString();
            Update();
            return string.IsNullOrEmpty(errorProvider.GetError(textBox));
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
