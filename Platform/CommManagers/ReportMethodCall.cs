using System;
using System.Collections.Generic;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.CommManagers
{
    /// <summary>
    /// The load of a report: the call goes to each of its servers and the results are joined.
    /// </summary>
    public class ReportMethodCall : CasinoServiceMethodCall
    {
        public ReportMethodCall(MethodId methodId, object[] parameters, Type[] returnTypes, IReadOnlyList<IServer> servers, string reportPath)
            : base(methodId, parameters, returnTypes, servers)
        {
            ReportPath = reportPath;
        }

        public string ReportPath { get; }

        protected override string GetDescription()
        {
            return ReportPath + ": " + base.GetDescription();
        }
    }
}
