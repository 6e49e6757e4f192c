/*
 * Where a tool appears; as flags, ContextMenu | ToolBar (3) means both.
 */
using System;

namespace Com.Torsatra.ServiceManager.UIComponents.BaseUIC.TooItems
{
    [Flags]
    public enum ToolTypePosition
    {
        ContextMenu = 1,
        ToolBar = 2
    }
}
