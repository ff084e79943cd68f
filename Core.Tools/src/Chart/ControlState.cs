/*
 * Bit flags for control states, so several can be combined; for example, Hover | Pressed gives 3.
 */
using System;

namespace Core.Tools.Chart
{
    [Flags]
    public enum ControlState
    {
        None = 0,
        Hover = 1 << 0,
        Pressed = 1 << 1,
        Disabled = 1 << 2,
        Checked = 1 << 3,
        DarkTheme = 1 << 4,
        LightTheme = 1 << 5,
    }
}
