/*
 * Contract for a filter-conditions control built on DevExpress criteria. It exposes the current
 * CriteriaOperator, reports whether it is empty and converts column values between control form
 * and rule-call arguments. Conversion takes a caller-supplied error list, and Update refreshes the
 * control.
 */
using System.Collections.Generic;

using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;

using Com.Torsatra.ServiceManager.Reports.Reports.Common.Rules;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Conditions
{
    internal interface IConditionsControl
    {
        bool IsEmpty { get; }

        CriteriaOperator FilterCriteria { get; set; }

        FilterColumnClauseClass GetFilterColumnClauseClass(string columnName);

        ICallArgument GetRuleColumnValue(string columnName, string value);

        List<object> GetControlColumnValues(string columnName, IEnumerable<ICallArgument> values, List<string> errors);

        void Update();
    }
}
