/*
 * Describes a GUI element by its element type plus an optional name and path.
 */
#nullable enable
using System;

namespace Com.Torsatra.ServiceManager.Reports.Diagnostics.Permissions
{
    public interface IGuiElement
    {
        string? Name { get; }

        GuiElementType Type { get; }

        string? Path { get; }
    }
}
