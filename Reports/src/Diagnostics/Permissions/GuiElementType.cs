/*
 * Classifies GUI elements; Other is zero, the default for unset values.
 */
#nullable enable
using System;

namespace Com.Torsatra.ServiceManager.Reports.Diagnostics.Permissions
{
    public enum GuiElementType
    {
        Other = 0,
        Action = 1,
        Report = 2
    }
}
