using System;
using System.Collections.Generic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.Filters
{
    /// <summary>
    /// The names of the faces (brands) a report is limited to; none means all.
    /// </summary>
    [Serializable]
    public class FaceFilter : List<string>
    {
    }
}
